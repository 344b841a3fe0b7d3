using System;
using System.IO;
using System.Runtime.ConstrainedExecution;


unsafe partial class ImageStreamHolder : IDisposable
{
    public uint m_ulImgID;
    public Stream m_pStream;
    private void* m_hGlobRes;

    public ImageStreamHolder()
    {
        m_ulImgID = 0;
        m_pStream = null;
        m_hGlobRes = null;
    }

    public void FreeImage()
    {
        if (m_pStream != null)
        {
            m_pStream.Close();  
            m_pStream = null;
        }

        if (m_hGlobRes != null)
        {
            Module1.FreeResource(m_hGlobRes);
            m_hGlobRes = null;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            FreeImage();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

}
