/*
 * Bridges WPF ribbon commands to a native ribbon object. Execute forwards the command parameter to
 * Module1 while a linker pointer is set, and Disconnect or Dispose clear that pointer so later
 * executions do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.AutoCAD.Windows;

public unsafe partial class RibbonCommandHandler:ICommand, IDisposable
{
	CRibbonImpl* m_pExtLinker; 	// pointer to CRibbonImpl object
	
	public RibbonCommandHandler(CRibbonImpl* pLink)
	{
		m_pExtLinker = pLink;
	}
	
	public void Disconnect()
	{
		m_pExtLinker = null;
	}

	/// <summary>
	/// The command is always enabled, so CanExecuteChanged never needs to fire, and its add and
	/// remove discard handlers.
	/// </summary>
	public virtual bool CanExecute(object parameter)
	{
		return true;
	}

	public virtual void Execute(object parameter)
	{
		if(m_pExtLinker != null)
		{
			// The pointer is cast to the base type that Module1.commandExecute takes.
			Module1.commandExecute((CRibbonBase*)m_pExtLinker, parameter);
		}
	}

	public virtual event EventHandler CanExecuteChanged
	{
		add
		{
		}
		remove
		{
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
