/*
 * Root of the asset model: it hands out the assets collection through IIcAcadAssets and reports
 * whether the drawing may be modified.
 */
using System.Runtime.InteropServices;
using BlueCieloECM.InnoCielo.Interop.ICTagExtractor;

public partial class CAssetsRoot : IIcAcadAssets
{
    public CAssetsCollection m_pAssetsCollection;
    public bool m_fCanModify;

    public virtual ictResultCode UpdateHotspots() { return 0; }

    public virtual IIcAssetsCollection get_AssetsCollection(ref ictResultCode ResCode)
    {
        // ResCode is 0 when a collection is set and -1 when it is not; the field is returned in
        // both cases, so a -1 always comes with null.
        ResCode = (m_pAssetsCollection != null) ? 0 : (ictResultCode)(-1);
        return m_pAssetsCollection;
    }

    public virtual bool CanModifyDrawing { [return: MarshalAs(UnmanagedType.U1)] get { return m_fCanModify; } }
    

}
