/*
 * Backs the tag extractor's interfaces with the working drawing and runs the module's ribbon tab.
 * GetAssets builds a fresh root and collection on each call from the blocks that carry the
 * requested attribute. The property functions find a block by its ObjectId and match attribute
 * names ignoring case. CreateRibbonTab must run first: it allocates the ribbon memory and
 * registers the tab, tabActivated adds the button, and DestroyRibbonTab disposes every part kept
 * in m_pRibbonParts and frees that memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BlueCieloECM.InnoCielo.Interop.ICTagExtractor;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;

// global functions of the native half (CAssetDialogImpl, CRibbonImpl)
public static unsafe class Module1
{
	/// <summary>
	/// Allocated on the first GetAssets call and then handed to every tag object as its linker.
	/// </summary>
	static CAssetDialogImpl* m_pAssetDialog;
	static CRibbonImpl* m_pRibbon;
	static RibbonTab m_pTab;
	/// <summary>
	/// Handlers and images made for the ribbon, kept so that DestroyRibbonTab can dispose them.
	/// </summary>
	static List<IDisposable> m_pRibbonParts = new List<IDisposable>();

	// the tag objects of the working drawing: its block references that have the tag attribute
	public static IIcAcadAssets GetAssets(string psTagAttr)
	{
		if (m_pAssetDialog == null)
		{
			m_pAssetDialog = (CAssetDialogImpl*)Marshal.AllocHGlobal(sizeof(CAssetDialogImpl));
		}
		CAssetsCollection pCollection = new CAssetsCollection();
		// A read-only drawing makes both the collection and the root report that the drawing
		// cannot be modified.
		pCollection.m_fCanModify = !Drawing.Working.IsReadOnly;
		pCollection.m_pTagList = new List<CTagObject>();
		foreach (BlockReference pBlock in Drawing.Working.Blocks)
		{
			// The match ignores case, so a request for TAG also finds an attribute stored as Tag.
			string psAttr = AttributeName(pBlock, psTagAttr);
			if (psAttr != null)
			{
				CTagObject pTag = new CTagObject(pBlock, psAttr);
				pTag.m_pLinker = m_pAssetDialog;
				pCollection.m_pTagList.Add(pTag);
			}
		}
		CAssetsRoot pRoot = new CAssetsRoot();
		pRoot.m_fCanModify = pCollection.m_fCanModify;
		pRoot.m_pAssetsCollection = pCollection;
		return pRoot;
	}

	// the attribute of the block that a property name stands for, names compared ignoring case; null when it has none
	static string AttributeName(BlockReference pBlock, string psName)
	{
		foreach (string psAttr in pBlock.Attributes.Keys)
		{
			if (string.Compare(psAttr, psName, StringComparison.OrdinalIgnoreCase) == 0)
			{
				return psAttr;
			}
		}
		return null;
	}

	public static bool IsPropertyExist(CAssetDialogImpl* pLinker, ValueType pObjID, string psName)
	{
		return AttributeName(Drawing.Working.GetObject((ObjectId)pObjID), psName) != null;
	}

	public static object GetPropertyValue(CAssetDialogImpl* pLinker, ValueType pObjID, string psName)
	{
		BlockReference pBlock = Drawing.Working.GetObject((ObjectId)pObjID);
		string psAttr = AttributeName(pBlock, psName);
		// A missing attribute reads as an empty string, never as null.
		return (psAttr != null) ? pBlock.Attributes[psAttr] : "";
	}

	public static void SetPropertyValue(CAssetDialogImpl* pLinker, ValueType pObjID, string psName, string psValue, int iFlags)
	{
		BlockReference pBlock = Drawing.Working.GetObject((ObjectId)pObjID);
		string psAttr = AttributeName(pBlock, psName);
		// A name with no matching attribute is ignored, and no attribute is added.
		if (psAttr != null)
		{
			pBlock.Attributes[psAttr] = psValue;
		}
	}

	// AutoCAD loads the module: its tab, which makes its button when first shown
	public static void CreateRibbonTab()
	{
		m_pRibbon = (CRibbonImpl*)Marshal.AllocHGlobal(sizeof(CRibbonImpl));
		m_pTab = new RibbonTab();
		m_pTab.Title = "Asset Management";
		RibbonTabEventHandler pTabHandler = new RibbonTabEventHandler(m_pRibbon);
		m_pTab.Activated += pTabHandler.ActivatedHandler;
		m_pRibbonParts.Add(pTabHandler);
		RibbonTab.Ribbon.Add(m_pTab);
	}

	internal static void tabActivated(CRibbonBase* pRibbon)
	{
		// Only the first activation builds the button; later activations find it and do nothing.
		if (m_pTab.Buttons.Count == 0)
		{
			ImageStreamHolder pImage = new ImageStreamHolder();
			pImage.LoadImage(101);
			RibbonCommandHandler pHandler = new RibbonCommandHandler((CRibbonImpl*)pRibbon);
			RibbonButton pButton = new RibbonButton();
			pButton.Text = "Assets";
			pButton.Command = "AMASSETS";
			pButton.Image = pImage.m_pStream;
			pButton.CommandHandler = pHandler;
			m_pTab.Buttons.Add(pButton);
			m_pRibbonParts.Add(pHandler);
			m_pRibbonParts.Add(pImage);
		}
	}

	internal static void commandExecute(CRibbonBase* pRibbon, object pButton)
	{
		CommandLine.SendCommand(((RibbonButton)pButton).Command);
	}

	public static void DestroyRibbonTab()
	{
		// The list is cleared after disposal, so a second call disposes nothing again.
		foreach (IDisposable pPart in m_pRibbonParts)
		{
			pPart.Dispose();
		}
		m_pRibbonParts.Clear();
		Marshal.FreeHGlobal((IntPtr)m_pRibbon);
		m_pRibbon = null;
	}

	public static void FreeResource(void* hRes)
	{
		Marshal.FreeHGlobal((IntPtr)hRes);
	}
}
