/*
 * A user control that lists the available sound emitters, read once from an XML asset file at
 * construction and bound to a list box through a BindingList. Clicking an entry creates a
 * SoundEmitterShape whose sound event is the entry's path and gives it to MainForm as the shape
 * being placed. The panel's visibility also drives temporary editor hiding of each
 * SoundEmitterShape in the scene, apart from the one being placed. Entries show no names until
 * UpdateLocalisationTags has resolved them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EditorBase;
using System.ComponentModel;

namespace MapEditor
{
    public class SoundEmitterPanel : UserControl
    {
        private System.Windows.Forms.ListBox listBoxSoundEmitters;
        private System.ComponentModel.Container components;
        /// <summary>
        /// A new list is made on each load, and it becomes the list box's data source only after
        /// the whole file has been parsed.
        /// </summary>
        private BindingList<SoundEmitterEntry> m_pSoundEmitterEntries;

        ///////////////////////////////////////////////////////////////////////////

        public SoundEmitterPanel()
        {
            InitializeComponent();
            // The result of the load is ignored; a failure has already been reported in a message
            // box.
            PopulateEmitterListFromXMLFile(App.getLocalAssetPath("editor_data/sound_emitters.xml"));
        }

        ///////////////////////////////////////////////////////////////////////////

        public void OnSceneLoaded()
        {
            // When a scene loads while the panel is hidden, the scene's emitters are hidden as
            // well, to match the panel.
            if (!this.Visible)
            {
                HideAllSoundEmitters(true);
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void OnSceneUnloading()
        {
        }

        ///////////////////////////////////////////////////////////////////////////

        public void UpdateLocalisationTags()
        {
            // ResetItem raises a change for each index, including null entries, so the list box
            // reads ToString again and shows the newly resolved name.
            for (int i = 0; i < m_pSoundEmitterEntries.Count; ++i)
            {
                SoundEmitterEntry pEntry = m_pSoundEmitterEntries.ElementAt(i);
                if (pEntry != null)
                {
                    pEntry.UpdateLocalisationTags();
                }
                m_pSoundEmitterEntries.ResetItem(i);
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void OnHidden()
        {
            HideAllSoundEmitters(true);
        }

        ///////////////////////////////////////////////////////////////////////////

        private void InitializeComponent()
        {
            this.listBoxSoundEmitters = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxSoundEmitters
            // 
            this.listBoxSoundEmitters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxSoundEmitters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSoundEmitters.FormattingEnabled = true;
            this.listBoxSoundEmitters.Location = new System.Drawing.Point(0, 0);
            this.listBoxSoundEmitters.Name = "listBoxSoundEmitters";
            this.listBoxSoundEmitters.Size = new System.Drawing.Size(208, 359);
            this.listBoxSoundEmitters.TabIndex = 0;
            this.listBoxSoundEmitters.Click += new System.EventHandler(this.OnSoundEmitterListClicked);
            // 
            // SoundEmitterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxSoundEmitters);
            this.Name = "SoundEmitterPanel";
            this.Size = new System.Drawing.Size(208, 359);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.ResumeLayout(false);
        }

		///////////////////////////////////////////////////////////////////////////

		private void OnVisibleChanged(object sender, EventArgs e)
		{
			// Emitters are shown while the panel is visible and hidden while it is not.
			HideAllSoundEmitters(!this.Visible);
		}

		///////////////////////////////////////////////////////////////////////////

		private void OnSoundEmitterListClicked(object sender, EventArgs e)
		{
			// Any shape already being placed is removed first, even when the click falls on no
			// entry.
			MainForm.Instance().RemovePlacingShapeFromScene();

			// SelectedItem is null when nothing is selected, and then no shape is created.
			SoundEmitterEntry pEntry = (SoundEmitterEntry)listBoxSoundEmitters.SelectedItem;
			if (null != pEntry)
			{
				MainForm pMainForm = MainForm.Instance();
				if (null != pMainForm)
				{
					SoundEmitterShape pShape = (SoundEmitterShape)ShapeManager.Instance().Create(typeof(SoundEmitterShape), null, false);
					// The shape takes the entry's path as its sound event, not its localised
					// display name.
					pShape.SoundEventName = pEntry.Path;
					pMainForm.SetPlacingShape(pShape);
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////

		private void ClearEmitterList()
		{
			// The data source is cleared first because a ListBox does not allow its Items to be
			// changed while a DataSource is set.
			listBoxSoundEmitters.DataSource = null;
			listBoxSoundEmitters.Items.Clear();
			if (null != m_pSoundEmitterEntries)
			{
				IDisposable pDisposable = m_pSoundEmitterEntries as IDisposable;
				if (null != pDisposable)
				{
					pDisposable.Dispose();
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////

		private bool PopulateEmitterListFromXMLFile(string pFileName)
		{
			// These are declared outside the loop, so an element that lacks an attribute takes
			// that value from the previous element, or null for the first element.
			String strPath = null;
			String strLabel = null;
			String strComment = null;

			try
			{
				ClearEmitterList();
				m_pSoundEmitterEntries = new BindingList<SoundEmitterEntry>();

				XmlDocument pDocument = new XmlDocument();
				// With no resolver, loading does not fetch external resources such as DTDs.
				pDocument.XmlResolver = null;
				pDocument.Load(pFileName);

				XmlElement pRoot = pDocument.DocumentElement;
				if (null != pRoot)
				{
					// Only direct child elements of the root named sound_emitter are read; every
					// other node is skipped.
					foreach (XmlNode pNode in pRoot.ChildNodes)
					{
						if (pNode.NodeType == XmlNodeType.Element && pNode.Name == "sound_emitter")
						{
							XmlElement pElement = (XmlElement)pNode;
							bool bVisible = true;

							XmlAttribute pPathAttribute = pElement.Attributes["path"];
							if (null != pPathAttribute)
							{
								strPath = pPathAttribute.Value;
							}

							XmlAttribute pLabelAttribute = pElement.Attributes["label"];
							if (null != pLabelAttribute)
							{
								strLabel = pLabelAttribute.Value;
							}

							XmlAttribute pCommentAttribute = pElement.Attributes["comment"];
							if (null != pCommentAttribute)
							{
								strComment = pCommentAttribute.Value;
							}

							XmlAttribute pVisibleAttribute = pElement.Attributes["visible"];
							if (null != pVisibleAttribute)
							{
								// bool.Parse accepts only "true" or "false", in any letter case.
								// Any other value throws, which ends the whole load in the catch
								// below and leaves the list box unbound.
								bVisible = bool.Parse(pVisibleAttribute.Value);
							}

							//  Hidden emitters are only listed outside release mode
							if (!MainForm.Instance().IsInReleaseMode() || bVisible)
							{
								m_pSoundEmitterEntries.Add(new SoundEmitterEntry(strPath, strLabel, strComment));
							}
						}
					}
				}

				// Binding happens only after parsing succeeds, so the list box never shows a
				// partly loaded list.
				listBoxSoundEmitters.DataSource = m_pSoundEmitterEntries;
			}
			catch (Exception ex)
			{
				// After a failure the entries parsed so far stay in m_pSoundEmitterEntries, but
				// they are not shown.
				MessageBox.Show(ex.Message, "Error loading the sound emitter XML file");
				return false;
			}
			return true;
		}

		///////////////////////////////////////////////////////////////////////////

		private void HideAllSoundEmitters(bool bHide)
		{
			// Walks every shape that ShapeManager holds, through a non-generic enumerator.
			System.Collections.IEnumerator pEnumerator = ShapeManager.Instance().Shapes;
			while (pEnumerator.MoveNext())
			{
				Shape pShape = (Shape)pEnumerator.Current;
				// The exact type match leaves out subclasses of SoundEmitterShape. Skipping the
				// placing shape keeps it visible while the user places it.
				if (pShape.GetType() == typeof(SoundEmitterShape) && pShape != MainForm.Instance().GetPlacingShape())
				{
					((SoundEmitterShape)pShape).SetTempHiddenInEditor(bHide);
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The try/finally makes sure base.Dispose runs even if disposing the components
				// throws.
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
    }
}
