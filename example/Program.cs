/*
 * Builds a working drawing of three blocks, creates and shows the module's ribbon tab and runs its
 * button, then prints the tag objects that GetAssets("TAG") finds, writes MAKER on the first and
 * reads it back, and destroys the tab. Drawing.Working must be set before Add and GetAssets.
 */
using System;
using BlueCieloECM.InnoCielo.Interop.ICTagExtractor;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;

// plays AutoCAD and the tag extractor on a drawing of three blocks
class Program
{
	static void Add(long i64Id, string psName, string psLayer, double dX, double dY, string psTag)
	{
		BlockReference pBlock = new BlockReference { Id = new ObjectId(i64Id), Name = psName, Layer = psLayer, X = dX, Y = dY };
		pBlock.Attributes["MAKER"] = "ACME";
		// A null tag leaves the block without a TAG attribute, so GetAssets skips it: the TITLE
		// block yields no tag object.
		if (psTag != null)
		{
			pBlock.Attributes["TAG"] = psTag;
		}
		Drawing.Working.Blocks.Add(pBlock);
	}

	static void Main()
	{
		Drawing.Working = new Drawing();
		Add(1, "PUMP", "Process", 10.5, 20, "P-101");
		Add(2, "VALVE", "Process", 30, 40.25, "V-201");
		Add(3, "TITLE", "Frame", 0, 0, null);

		Module1.CreateRibbonTab();
		RibbonTab pTab = RibbonTab.Ribbon[0];
		pTab.Show();
		// The button exists only after Show, because the tab's first activation creates it.
		RibbonButton pButton = pTab.Buttons[0];
		Console.WriteLine("Tab " + pTab.Title + ", button " + pButton.Text + " (" + pButton.Command + ")");
		pButton.CommandHandler.Execute(pButton);

		ictResultCode iRes = 0;
		IIcAssetsCollection pTags = Module1.GetAssets("TAG").get_AssetsCollection(ref iRes);
		for (int i = 0; i < pTags.Count; i++)
		{
			IIcTagObject pTag = pTags[i];
			Console.WriteLine(pTag.Tag + ": " + pTag.TagType + " at " + pTag.CoordinateX + "," + pTag.CoordinateY
				+ " on " + pTag.GetPropertyValue("_PREDEF_NAME_FOR_LAYER_") + ", MAKER=" + pTag.GetPropertyValue("MAKER"));
		}
		pTags[0].SetPropertyValue("MAKER", "Globex");
		Console.WriteLine(pTags[0].Tag + " MAKER written, read back: " + pTags[0].GetPropertyValue("MAKER"));

		Module1.DestroyRibbonTab();
	}
}
