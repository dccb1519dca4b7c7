using System;
using System.Security;
using System.Windows.Forms;

namespace EditorBase
{
	/// <summary>
	/// This attribute can be used to make entity configuration classes exportable
	/// C# classes with this attribute wont appear in vForge
	/// Unmanaged C++ classes with databinding won't so this attribute will save some memory for code you dont actually need
	/// </summary>
	public class ExportableAttribute : System.Attribute
	{
		/// <summary>
		/// Holds the only state; the constructor requires a value, so the attribute can't be
		/// declared without stating the choice, though named-argument syntax on Exportable may
		/// still override it.
		/// </summary>
		private bool m_bExportable;

		/// <summary>
		/// Constructor of the ExportableAttribute
		/// </summary>
		/// <param name="bExportable">Set to true, if this class should be available to vForge 
		/// (appear in database columns combobox and on entity component list box)</param>
		public ExportableAttribute(bool bExportable)
	    {
	        m_bExportable = bExportable;
	    }

		/// <summary>
		/// Set to true, if this class should be available to vForge 
		/// (appear in database columns combobox and on entity component list box)
		/// </summary>
	    public bool Exportable
	    {
	        // Public setter lets attribute usage write Exportable = ... after the positional
	        // argument; the last assignment wins.
	        set
	        {
	            m_bExportable = value;
	        }
	        get
	        {
	            return m_bExportable;
	        }
	    }
	};
}
