/*
 * Exposes a list of tag objects through IIcAssetsCollection as a zero-based, read-only view. Count
 * and the indexer both accept a null list, and CanModifyDrawing reports a flag that is set from
 * outside.
 */
using System.Collections.Generic;

using BlueCieloECM.InnoCielo.Interop.ICTagExtractor;
using System.Runtime.InteropServices;

public partial class CAssetsCollection :  IIcAssetsCollection
{
   public bool m_fCanModify;
    public List<CTagObject> m_pTagList;
   
    public virtual int Count 
    {
        get 
        {
            // A null list counts as empty, so Count is 0 rather than an exception.
            int iResult = 0;
            if (m_pTagList != null)
            {
                iResult = m_pTagList.Count;
            }
            return iResult;
        }
    }

    public virtual int LowBound{get {return 0;}}

    /// <summary>
    /// Returns null rather than throwing when the list is null or the index is out of range, e.g.
    /// with Count 3, index 3 or -1 gives null.
    /// </summary>
    public virtual IIcTagObject this[int Ind] 
	{
        get
        {
            CTagObject pRes = null;
            if (m_pTagList != null)
            {
                int iCount = m_pTagList.Count;
                if ((Ind >= 0) && (Ind < iCount))
                {
                    pRes = m_pTagList[Ind];

                }
            }
            return pRes;
        }
        }

    /// <summary>
    /// MarshalAs U1 sends the bool across interop as a single byte.
    /// </summary>
    public virtual bool CanModifyDrawing{[return:MarshalAs(UnmanagedType.U1)] get {return m_fCanModify;} }
    

}
