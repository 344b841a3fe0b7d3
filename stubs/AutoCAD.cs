// Stand-in for AutoCAD 2021, the host program: only what AmAcad2021 calls, not AutoCAD's own API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;

namespace Autodesk.AutoCAD.EditorInput
{
	public struct ObjectId
	{
		public long Handle;

		public ObjectId(long i64Handle)
		{
			Handle = i64Handle;
		}
	}

	public class BlockReference
	{
		public ObjectId Id;
		public string Name;
		public string Layer;
		public double X;
		public double Y;
		public Dictionary<string, string> Attributes = new Dictionary<string, string>();
	}

	public class Drawing
	{
		public static Drawing Working;
		public bool IsReadOnly;
		public List<BlockReference> Blocks = new List<BlockReference>();

		public BlockReference GetObject(ObjectId pId)
		{
			return Blocks.Find(pBlock => pBlock.Id.Handle == pId.Handle);
		}
	}

	public static class CommandLine
	{
		public static void SendCommand(string psCommand)
		{
			Console.WriteLine("Command: " + psCommand);
		}
	}
}

namespace Autodesk.AutoCAD.Windows
{
	public class RibbonButton
	{
		public string Text;
		public string Command;
		public ICommand CommandHandler;
		public Stream Image;
	}

	public class RibbonTab
	{
		public static List<RibbonTab> Ribbon = new List<RibbonTab>();
		public string Title;
		public List<RibbonButton> Buttons = new List<RibbonButton>();
		public event EventHandler Activated;

		// the user shows the tab
		public void Show()
		{
			if (Activated != null)
			{
				Activated(this, EventArgs.Empty);
			}
		}
	}
}
