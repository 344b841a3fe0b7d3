/*
 * xUnit builds a new instance for each test, so the constructor resets Drawing.Working to an
 * untagged block and a pump whose Tag attribute differs in case from the requested TAG, and
 * fetches the pump's tag object. The tests check which blocks become tags, property reads and
 * writes against the block's attributes, and the ribbon button from first show to destruction.
 */
using System;
using System.IO;
using BlueCieloECM.InnoCielo.Interop.ICTagExtractor;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Xunit;

// one class: the tests share the working drawing and the module's ribbon
public class AmAcad2021Tests
{
	BlockReference m_pPump = new BlockReference { Id = new ObjectId(7), Name = "PUMP", Layer = "Process", X = 1.5, Y = -2 };
	IIcTagObject m_pTag;
	/// <summary>
	/// Starts at -1 so that a test can see get_AssetsCollection reset it to 0.
	/// </summary>
	ictResultCode m_iRes = (ictResultCode)(-1);

	public AmAcad2021Tests()
	{
		m_pPump.Attributes["Tag"] = "P-101";
		m_pPump.Attributes["MAKER"] = "ACME";
		Drawing.Working = new Drawing();
		Drawing.Working.Blocks.Add(new BlockReference { Id = new ObjectId(8) });
		Drawing.Working.Blocks.Add(m_pPump);
		m_pTag = Module1.GetAssets("TAG").get_AssetsCollection(ref m_iRes)[0];
	}

	[Fact]
	public void TagsAreTheBlocksWithTheTagAttribute()
	{
		IIcAssetsCollection pTags = Module1.GetAssets("TAG").get_AssetsCollection(ref m_iRes);
		Assert.Equal(0, (int)m_iRes);
		Assert.Equal(1, pTags.Count);
		Assert.True(pTags.CanModifyDrawing);
		Assert.Equal(new[] { "P-101", "PUMP", "1.5", "-2" }, new[] { m_pTag.Tag, m_pTag.TagType, m_pTag.CoordinateX, m_pTag.CoordinateY });
		// Indexes outside 0 to Count-1 give null rather than throwing.
		Assert.Null(pTags[1]);
		Assert.Null(pTags[-1]);

		Drawing.Working.IsReadOnly = true;
		IIcAcadAssets pAssets = Module1.GetAssets("TAG");
		Assert.False(pAssets.CanModifyDrawing);
		Assert.False(pAssets.get_AssetsCollection(ref m_iRes).CanModifyDrawing);
		// A root with no collection gives null and sets the result code to -1.
		Assert.Null(new CAssetsRoot().get_AssetsCollection(ref m_iRes));
		Assert.Equal(-1, (int)m_iRes);
	}

	[Fact]
	public void PropertiesAreTheBlocksAttributes()
	{
		Assert.True(m_pTag.get_IsPropertyExist("maker"));
		Assert.Equal("ACME", m_pTag.GetPropertyValue("maker"));
		Assert.True(m_pTag.get_IsPropertyExist("_PREDEF_NAME_FOR_LAYER_"));
		Assert.Equal("Process", m_pTag.GetPropertyValue("_predef_name_for_layer_"));
		Assert.Equal("PUMP", m_pTag.GetPropertyValue("_PREDEF_NAME_FOR_TYPE_DISP_NAME_"));
		Assert.False(m_pTag.get_IsPropertyExist("COLOUR"));
		Assert.False(m_pTag.get_IsPropertyExist(null));
		Assert.Equal("", m_pTag.GetPropertyValue("COLOUR"));
	}

	[Fact]
	public void SetPropertyWritesTheAttributeIntoTheDrawing()
	{
		m_pTag.SetPropertyValue("Maker", 42);
		Assert.Equal("42", m_pPump.Attributes["MAKER"]);
		m_pTag.SetPropertyValue("MAKER", null);
		Assert.Equal("", m_pPump.Attributes["MAKER"]);
		// Neither the layer name nor an unknown name writes anything, so the pump keeps only its
		// Tag and MAKER attributes.
		m_pTag.SetPropertyValue("_PREDEF_NAME_FOR_LAYER_", "Other");
		m_pTag.SetPropertyValue("COLOUR", "red");
		Assert.Equal("Process", m_pTag.GetPropertyValue("_PREDEF_NAME_FOR_LAYER_"));
		Assert.Equal(2, m_pPump.Attributes.Count);
	}

	[Fact]
	public void RibbonButtonSendsItsCommandUntilDestroyed()
	{
		Module1.CreateRibbonTab();
		// Ribbon is static and DestroyRibbonTab leaves it filled, so the newest tab is the one
		// just created.
		RibbonTab pTab = RibbonTab.Ribbon[RibbonTab.Ribbon.Count - 1];
		pTab.Show();
		pTab.Show();
		RibbonButton pButton = Assert.Single(pTab.Buttons);
		Assert.Equal(0x89, pButton.Image.ReadByte());

		TextWriter pOut = Console.Out;
		StringWriter pCommandLine = new StringWriter();
		Console.SetOut(pCommandLine);
		pButton.CommandHandler.Execute(pButton);
		Module1.DestroyRibbonTab();
		// After destruction the handler must send nothing, so the captured output holds a single
		// command.
		pButton.CommandHandler.Execute(pButton);
		Console.SetOut(pOut);
		Assert.Equal("Command: AMASSETS" + Environment.NewLine, pCommandLine.ToString());
		Assert.False(pButton.Image.CanRead);
	}
}
