/*
 * Delegate types for SavingDialog callbacks: text with its context, a plain string, and a state
 * change.
 */
using System;
using System.Windows.Forms;
using DevIL;
using EditorBase;
using MapEditor.Scenario;

namespace MapEditor
{
    #region Delegate declarations
    public delegate void TextHandlingDelegate( String text, SavingDialog.ETextContext context );
    public delegate void StringHandlingDelegate( String event_s );
    public delegate void StateHandlingDelegate( SavingDialog.EState state );
    #endregion
} // namespace MapEditor
