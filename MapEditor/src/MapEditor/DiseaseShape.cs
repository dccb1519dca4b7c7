/*
 * Editor shape for a disease entity whose size (small, medium or large) is chosen from its
 * definition name on the first Update and shown in its shape name, such as "Disease.LARGE". It
 * saves and restores a timer value and a timer-enabled flag under version 0. The size itself is
 * not stored; it is worked out again on the first Update after loading.
 */
using System;
using System.Runtime.Serialization;
using EditorBase;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace MapEditor
{
		[Serializable()]
		public partial class DiseaseShape : GameEntityShape
		{
			private enum EDiseaseSize
			{
				SMALL,
				MEDIUM,
				LARGE
			}
			 /// <summary>
			 /// Not serialized, so a loaded shape starts with false.
			 /// </summary>
			 bool m_bCanExport;

		    bool m_bIsSizeInitialised;
		    bool m_bIsTimerEnabled;
		    float m_fTime;
		    EDiseaseSize m_eSize;

		    /// <summary>
		    /// Until the first Update sets the size, the name built here shows the default size
		    /// SMALL. If reading fails, the base shape is disposed and the exception still
		    /// propagates.
		    /// </summary>
		    public DiseaseShape( SerializationInfo info, StreamingContext ctxt ) : base( info, ctxt )
			{
				bool bSuccess = false;
				try
				{
					Int16 majorVersion = info.GetInt16( "DiseaseShape_Version" );

					m_fTime = info.GetSingle( "Timer" );
					m_bIsTimerEnabled = info.GetBoolean( "IsTimerEnabled" );

					UpdateShapeName();
					bSuccess = true;
				}
				finally
				{
					if( !bSuccess )
						base.Dispose( true );
				}
			}

			public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
			{
				base.GetObjectData( info, ctxt );

				info.AddValue( "DiseaseShape_Version", (Int16)0 );

				info.AddValue( "Timer", m_fTime );
				info.AddValue( "IsTimerEnabled", m_bIsTimerEnabled );
			}
            
        
            /// <summary>
            /// Runs the size lookup once. The flag is set even when the definition name matches
            /// none of the three, so an unknown name keeps SMALL and is never retried.
            /// </summary>
            public override void Update()
            {
                if (!m_bIsSizeInitialised)
                {
                    SetSizeByDefinition();

                    m_bIsSizeInitialised = true;
                }
            }

            /// <summary>
            /// Maps the three exact definition names to sizes; any other name, including a
            /// different capitalisation, leaves the size and the shape name unchanged.
            /// </summary>
            private void SetSizeByDefinition()
            {
                if (m_strDefinitionName == "DiseaseSmall")
                {
                    this.SetSize(EDiseaseSize.SMALL);
                }
                else if (m_strDefinitionName == "DiseaseMedium")
                {
                    this.SetSize(EDiseaseSize.MEDIUM);
                }
                else if (m_strDefinitionName == "DiseaseLarge")
                {
                    this.SetSize(EDiseaseSize.LARGE);
                }
            }

			[Browsable( false )]
			public bool CanExport
			{
				get
				{
					return m_bCanExport;
				}
				set
				{
					m_bCanExport = value;
				}
			}

			public float Timer
			{
                get { return m_fTime; }
			}

            private void SetTimer(float fTime)
			{
			}

			public bool EnableTimer
			{
                get { return m_bIsTimerEnabled; }
                set
				{
                    m_bIsTimerEnabled = value;

                    // Disabling passes -1 instead of the stored time, but m_fTime itself is kept,
                    // so re-enabling passes it again.
                    if (value == false)
                    {
                        SetTimer(-1.0f);
                    }
                    else
                    {
                        SetTimer(m_fTime);
                    }
				}
			}
	
			[Browsable( false )]
			public override bool DisplayInTreeView
			{
				get
				{
					return true;
				}
			}
	
			[Browsable( false )]
			public override string TreeViewCategory
			{
				get
				{
					return "Diseases";
				}
			}
	
			public override string TypeName
			{
				get
				{
					return "Disease";
				}
			}

		}

		public partial class DiseaseShape
		{
			/// <summary>
			/// Records the size the definition gives and shows it in the shape name.
			/// </summary>
			private void SetSize(EDiseaseSize eSize)
			{
				m_eSize = eSize;
				UpdateShapeName();
			}

			/// <summary>
			/// For example: TypeName "Disease" and size MEDIUM give "Disease.MEDIUM".
			/// </summary>
			private void UpdateShapeName()
			{
				ShapeName = TypeName + "." + m_eSize;
			}
		}
}
