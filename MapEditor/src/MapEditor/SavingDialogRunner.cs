using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Shows the saving dialog beside the main window, on the caller's thread: under Mono the
	/// windows of all threads share one X connection and one caret, and a second thread's message
	/// loop takes events the other waits for, which hangs a window. The log is repainted as each
	/// line is added, while the caller is busy saving.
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

		static public void Start()
		{
			sm_xTextDataList.Clear();
			s_bIsRunning = false;
			ShowSavingDialog();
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
						// Invoke runs on the dialog's thread, here the caller's own, and returns
						// once the text is added.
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
			foreach (TextData pTextData in sm_xTextDataList)
			{
				pSavingDialog.AppendText(pTextData.m_pText, pTextData.m_eContext);
			}
			sm_xTextDataList.Clear();
			// Set only after the queued text has been replayed, so later calls go straight to the
			// dialog and don't join a list that is no longer read.
			s_bIsRunning = true;
			// Mono raises Shown, which sets the saving state, within Show.
			pSavingDialog.Show();
		}
	}
}
