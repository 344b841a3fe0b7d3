/*
 * Copies an embedded PNG resource into unmanaged memory and exposes it as a stream, remembering
 * which image id it holds. FreeImage closes the stream before it releases the memory the stream
 * reads. Dispose calls FreeImage.
 */
using System;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;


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

    // copies embedded image <id>.png into unmanaged memory, which m_pStream reads
    public void LoadImage(uint ulImgID)
    {
        // The resource name is the id followed by ".png", so id 12 loads "12.png".
        using (Stream pRes = typeof(ImageStreamHolder).Assembly.GetManifestResourceStream(ulImgID + ".png"))
        {
            int iSize = (int)pRes.Length;
            m_hGlobRes = (void*)Marshal.AllocHGlobal(iSize);
            // Length and capacity are both the resource size, and ReadWrite lets CopyTo fill the
            // buffer through the same stream that readers use.
            m_pStream = new UnmanagedMemoryStream((byte*)m_hGlobRes, iSize, iSize, FileAccess.ReadWrite);
            pRes.CopyTo(m_pStream);
            // Rewinds after the copy so readers start at the first byte instead of at the end.
            m_pStream.Position = 0;
        }
        m_ulImgID = ulImgID;
    }

    /// <summary>
    /// Fields are nulled after release, so a second call does nothing.
    /// </summary>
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

    /// <summary>
    /// Only the disposing path frees anything.
    /// </summary>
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
