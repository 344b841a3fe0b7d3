/*
 * Wraps one block reference as a tag object, capturing its attribute value, name, coordinates,
 * layer and handle when it is built. Two reserved property names, for layer and display name, are
 * answered from those captured fields. Every other property name is forwarded to Module1 together
 * with the linker pointer and an ObjectId rebuilt from the stored handle. Without a linker,
 * lookups give false or "" and writes are dropped.
 */
using System;
using System.Globalization;
using BlueCieloECM.InnoCielo.Interop.ICTagExtractor;
using System.Runtime.InteropServices;
using BlueCieloECM.AssetManagement.Models;
using BlueCieloECM.AssetManagement.Settings;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

public unsafe partial class CTagObject : IIcTagObject
{
    public CAssetDialogImpl* m_pLinker;    // pointer to CAssetDialogImpl object that created this tag object
    public bool m_fCanModify;
    private string m_psTagPropName;
    private string m_psTagValue;       
    private string m_psTagType;        
    private string m_psCoordinateX;    
    private string m_psCoordinateY;    
    private string m_psLayerName;      
    private string m_psTypeDispName;   
    private long m_i64ObjID;
    /// <summary>
    /// Holds the ObjectId boxed as a ValueType; it is set only by MakeObjectID.
    /// </summary>
    private ValueType m_pObjID;
    private CTagEntryBase* m_pTagEntry;

    public CTagObject(BlockReference pBlock, string psTagPropName)
    {
        m_psTagPropName = psTagPropName;
        m_psTagValue = pBlock.Attributes[psTagPropName];
        m_psTagType = pBlock.Name;
        m_psTypeDispName = pBlock.Name;
        // The invariant culture keeps the decimal point fixed, so 12.5 becomes "12.5" even where
        // the locale uses a comma.
        m_psCoordinateX = pBlock.X.ToString(CultureInfo.InvariantCulture);
        m_psCoordinateY = pBlock.Y.ToString(CultureInfo.InvariantCulture);
        m_psLayerName = pBlock.Layer;
        m_i64ObjID = pBlock.Id.Handle;
    }

    /// <summary>
    /// Builds a new ObjectId from the saved handle on each call, replacing the previous one.
    /// </summary>
    void MakeObjectID()
    {
        m_pObjID = new ObjectId(m_i64ObjID);
    }

    // interface properties
    public virtual string Tag
    { 
        get
        {
            if (m_psTagValue.Length > 0)
            {
                return m_psTagValue;
            }
        return "";
        }
    }   
    public virtual string TagType{get {return m_psTagType;}}
    public virtual bool CanModifyDrawing{[return:MarshalAs(UnmanagedType.U1)] get{return false;}}
    public virtual string CoordinateX{ get{return m_psCoordinateX;}}
	public virtual string CoordinateY{ get{return m_psCoordinateY;}}

    // interface methods
    bool IIcTagObject.get_IsPropertyExist(string Name)
    {
        bool fResult = false;

        if (IsLayerProperty(Name) || IsDispNameProperty(Name))
        {
            fResult = true;
        }
        else
        {
            if ((m_pLinker != null) && (Name != null))
            {
               // Must come before the Module1 call, because m_pObjID is only filled here.
               MakeObjectID();

                // launch core logic in CAssetDialogImpl
               fResult = Module1.IsPropertyExist(m_pLinker, m_pObjID, Name);
            }
        }
        return fResult;
    }

    /// <summary>
    /// Reserved names return the captured layer or block name; other names go to Module1, and
    /// without a linker the result is "".
    /// </summary>
    public virtual object GetPropertyValue(string Name)
    {
        if (IsLayerProperty(Name))
        {
            return m_psLayerName;
        }
        else
        if (IsDispNameProperty(Name))
        {
            return m_psTypeDispName;
        }
        else
        {
            if (m_pLinker != null)
            {
               MakeObjectID();

                // launch core logic in CAssetDialogImpl  
                return Module1.GetPropertyValue(m_pLinker, m_pObjID, Name);
            }
        }
        return "";
    }

    /// <summary>
    /// The reserved names are read-only here, so a write to them does nothing; a null value is sent
    /// as "".
    /// </summary>
    public virtual void SetPropertyValue(string Name, object value)
    {
        if (!IsLayerProperty(Name) && !IsDispNameProperty(Name))
        {
            if (m_pLinker != null)
            {
                String valueStr;

                if (value != null)
                    valueStr = value.ToString();
                else
                    valueStr = "";

               MakeObjectID();
                // launch core logic in CAssetDialogImpl
                Module1.SetPropertyValue(m_pLinker, m_pObjID, Name, valueStr, 1);
            }
        }
    }

    /// <summary>
    /// Ordinal, case-insensitive match, so "_predef_name_for_layer_" also counts; null gives false.
    /// </summary>
    bool IsLayerProperty(string psName)
    {
        bool fResult = false;

        if (psName != null)
        {
            if (string.Compare(psName, "_PREDEF_NAME_FOR_LAYER_", StringComparison.OrdinalIgnoreCase) == 0)
            {
                fResult = true;
            }
        }
        return fResult;
    }

    bool IsDispNameProperty(string psName)
    {
        bool fResult = false;
        if (psName != null)
        {
            if (string.Compare(psName, "_PREDEF_NAME_FOR_TYPE_DISP_NAME_", StringComparison.OrdinalIgnoreCase) == 0)
            {
                fResult = true;
            }
        }
        return fResult;
    }


}
