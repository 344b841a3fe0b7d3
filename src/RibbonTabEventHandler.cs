/*
 * Forwards ribbon tab activation to the native ribbon object through Module1.tabActivated. The
 * call is guarded against re-entry, and it is skipped once the linker has been cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;

public unsafe class RibbonTabEventHandler:IDisposable
{
	/// <summary>
	/// Stays 1 while tabActivated is running, so an activation raised from inside that call is
	/// ignored instead of nesting.
	/// </summary>
	int m_fInEvent;
	CRibbonImpl* m_pExtLinker; 	// pointer to CRibbonImpl object
	
	public RibbonTabEventHandler(CRibbonImpl* pLink)
	{
		m_pExtLinker = pLink;
		m_fInEvent = 0;
	}
	
	public void Disconnect()
	{
		m_pExtLinker = null;
	}

	public void ActivatedHandler(Object pSender, System.EventArgs pArgs)
	{
		if(m_fInEvent == 0)
		{
			if(m_pExtLinker != null)
			{
				// The flag is set before the call and cleared after it, so only the outermost
				// activation reaches the native side.
				m_fInEvent = 1;

				Module1.tabActivated((CRibbonBase*)m_pExtLinker);

				m_fInEvent = 0;
			}
		}
	}

	protected virtual void Dispose(bool disposing)
	{
		if(disposing)
		{
			m_pExtLinker = null;
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
