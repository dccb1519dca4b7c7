using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Runs the saving dialog on its own STA thread so it keeps painting while the caller's thread
	/// is busy saving.
	/// </summary>
	public class SavingDialogRunner
	{
		private class TextData
		{
			public string					m_pText;
			public	SavingDialog.ETextContext m_eContext;
		};
		
		static readonly private List<TextData>	sm_xTextDataList	= new List<TextData>();
		static private bool						s_bIsRunning		= false;			
		static readonly private AutoResetEvent	sm_xDialogShown		= new AutoResetEvent(false);

		static public void Start()
		{
			sm_xTextDataList.Clear();
			s_bIsRunning = false;
			Thread thread = new Thread(new ThreadStart(ShowSavingDialog));
			// A foreground thread keeps the process alive until the dialog is closed.
			thread.IsBackground = false;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// Returning only once the dialog is up means SetState always finds it, so a quick save
			// cannot leave the dialog without its finished state and its OK button disabled.
			sm_xDialogShown.WaitOne();
		}

		static public void AppendText(string pText, bool bAddNewLine, SavingDialog.ETextContext eContext)
		{
			if (pText != null)
			{
				if (bAddNewLine)
				{
					pText += Environment.NewLine;
				}
				// Text arriving before the dialog exists is queued and replayed in order once the
				// dialog is built.
				if (s_bIsRunning == false)
				{
					TextData pTextData	= new TextData();
					pTextData.m_pText	= pText;
					pTextData.m_eContext = eContext;
					sm_xTextDataList.Add(pTextData);
				}
				else
				{
					SavingDialog pSavingDialog = SavingDialog.GetActiveDialog();
					if (pSavingDialog != null)
					{
						// Invoke marshals onto the dialog's thread and blocks until the text is
						// added, because controls may only be touched from the thread that created
						// them.
						pSavingDialog.Invoke(new TextHandlingDelegate(pSavingDialog.AppendText), new object[] { pText, eContext });
					}
				}
			}
		}

		/// <summary>
		/// Does nothing if no dialog is active yet, so a state set before the dialog appears is
		/// lost.
		/// </summary>
		static public void SetState(SavingDialog.EState eState)
		{
			SavingDialog pSavingDialog = SavingDialog.GetActiveDialog();
			if (pSavingDialog != null)
			{
				pSavingDialog.Invoke(new StateHandlingDelegate(pSavingDialog.SetState), new object[] { eState });
			}
		}

		static private void ShowSavingDialog()
		{
			SavingDialog pSavingDialog = new SavingDialog();
			pSavingDialog.Shown += delegate { sm_xDialogShown.Set(); };
			foreach (TextData pTextData in sm_xTextDataList)
			{
				pSavingDialog.AppendText(pTextData.m_pText, pTextData.m_eContext);
			}
			sm_xTextDataList.Clear();
			// Set only after the queued text has been replayed, so later calls go straight to the
			// dialog and don't join a list that is no longer read.
			s_bIsRunning = true;
			Application.Run(pSavingDialog);
		}
	}
}
