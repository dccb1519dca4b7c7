using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace MapEditor
{
    /// <summary>
    /// Texture atlas - group of UV coordinates combined in one texture
    /// </summary>
    public partial class TextureAtlas : ICloneable
    {
        /// <summary>
        /// Group of UV Coordinates
        /// </summary>
        public ArrayList Entries;

        /// <summary>
        /// Class to randomize the texture UVs
        /// </summary>
        public class AtlasEntry : ICloneable
        {
            /// <summary>
            /// Needed by the pixel properties and by Probability's renormalisation; with a null
            /// Owner the pixel properties throw and probability changes are not renormalised.
            /// </summary>
            public TextureAtlas Owner;

            /* Arbitrary name for ListView related things */
            string _key = null;

            /* Texture coordinates */
            float _u1 = 0.0f;
            float _v1 = 0.0f;
            float _u2 = 1.0f;
            float _v2 = 1.0f;

            /* Scaling relative to the base sizes */
            float _scaling = 1.0f;

            /* Probability to be chosen randomly */
            float _probability = 1.0f;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="atlas">Owning texture atlas</param>
            public AtlasEntry(TextureAtlas atlas)
            {
                Owner = atlas;
            }

            [System.ComponentModel.Description("Arbitrary name for the list view")]
            [System.ComponentModel.Category("Base Settings")]
            public string Key
            {
                get { return _key; }
                set
                {
                    _key = value;
                }
            }

            [System.ComponentModel.Description("Relative scaling factor")]
            [System.ComponentModel.Category("Base Settings")]
            public float Scaling
            {
                get
                {
                    return _scaling;
                }
                set
                {
                    //first assume a positive value larger then zero
                    _scaling = value;
                    // Clamped to at least 0.001, so ResultingScaleX and ResultingScaleY never
                    // reach zero or go negative.
                    if (value < 0.001f)
                        _scaling = 0.001f;
                }
            }

            [System.ComponentModel.Description("Combination of scaling value and size on the texture. Defines the actual size")]
            [System.ComponentModel.Category("Base Settings")]
            public float ResultingScaleX
            {
                // Width of the UV region times the scaling, e.g. U1 0.25, U2 0.75, scaling 2 gives
                // 1.0; Abs keeps it positive when U2 is less than U1.
                get { return Math.Abs(_u2 - _u1) * _scaling; }
            }

            [System.ComponentModel.Description("Combination of scaling value and size on the texture. Defines the actual size")]
            [System.ComponentModel.Category("Base Settings")]
            public float ResultingScaleY
            {
                get { return Math.Abs(_v2 - _v1) * _scaling; }
            }


            [System.ComponentModel.Description("Probability to choose this image when using a random one")]
            [System.ComponentModel.Category("Base Settings")]
            public float ProbabilityPercentage
            {
                get
                {
                    return _probability * 100;
                }
                set
                {
                    // Goes through Probability so the clamp and renormalisation apply; 25 becomes
                    // 0.25.
                    Probability = value * 0.01f;
                }
            }

            [System.ComponentModel.Browsable(false)]
            public float Probability
            {
                get
                {
                    return _probability;
                }
                set
                {
                    //first assume a positive value larger then zero
                    _probability = value;
                    // Clamped to [0,1] before renormalising the other entries around this one.
                    if (value < 0.0f)
                        _probability = 0.0f;
                    if (_probability > 1.0f)
                        _probability = 1.0f;
                    //but always update this one when the texture changes
                    if (Owner != null)
                        Owner.RenormalizeProbabilities(this);
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV")]
            [System.ComponentModel.Description("Texture coordinate [0..1] range of this sub-image inside the source texture")]
            public float U1
            {
                get
                {
                    return _u1;
                }
                set
                {
                    _u1 = value;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV")]
            [System.ComponentModel.Description("Texture coordinate [0..1] range of this sub-image inside the source texture")]
            public float V1
            {
                get
                {
                    return _v1;
                }
                set
                {
                    _v1 = value;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV")]
            [System.ComponentModel.Description("Texture coordinate [0..1] range of this sub-image inside the source texture")]
            public float U2
            {
                get
                {
                    return _u2;
                }
                set
                {
                    _u2 = value;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV")]
            [System.ComponentModel.Description("Texture coordinate [0..1] range of this sub-image inside the source texture")]
            public float V2
            {
                get
                {
                    return _v2;
                }
                set
                {
                    _v2 = value;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV in pixels")]
            [System.ComponentModel.Description("Texture coordinate measured in pixels")]
            public float U1_Pixels
            {
                get
                {
                    return Owner.TextureSizeX * _u1;
                }
                set
                {
                    // TextureSizeX defaults to 1, so until it is set pixel values equal UV values;
                    // a size of 0 gives infinity or NaN.
                    _u1 = (float)value / Owner.TextureSizeX;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV in pixels")]
            [System.ComponentModel.Description("Texture coordinate measured in pixels")]
            public float V1_Pixels
            {
                get
                {
                    return Owner.TextureSizeY * _v1;
                }
                set
                {
                    _v1 = (float)value / Owner.TextureSizeY;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV in pixels")]
            [System.ComponentModel.Description("Texture coordinate measured in pixels")]
            public float U2_Pixels
            {
                get
                {
                    return Owner.TextureSizeX * _u2;
                }
                set
                {
                    _u2 = (float)value / Owner.TextureSizeX;
                }
            }

            [System.ComponentModel.RefreshProperties(RefreshProperties.All)]
            [System.ComponentModel.Category("UV in pixels")]
            [System.ComponentModel.Description("Texture coordinate measured in pixels")]
            public float V2_Pixels
            {
                get
                {
                    return Owner.TextureSizeY * _v2;
                }
                set
                {
                    _v2 = (float)value / Owner.TextureSizeY;
                }
            }

            [System.ComponentModel.Browsable(false)]
            public string DisplayName
            {
                get
                {
                    if (string.IsNullOrEmpty(_key))
                        return "<no name>";
                    else
                        return _key;
                }
            }

            #region ICloneable Member

            /// <summary>
            /// Shallow copy that still points at the old atlas; TextureAtlas.Clone reassigns Owner
            /// afterwards.
            /// </summary>
            public virtual object Clone()
            {
                return MemberwiseClone();
            }
            #endregion
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        private TextureAtlas()
        {
            /* Create a default entry */
            Entries = new System.Collections.ArrayList(1);
            // An atlas always starts with one entry at probability 1, so GetRandomEntry returns an
            // entry until all are removed.
            Entries.Add(new AtlasEntry(this));
        }

        /// <summary>
        /// Used by Reflection Methods
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "<Click here>";
        }

        /// <summary>
        /// Notify the system that an entry changed its probability
        /// </summary>
        /// <param name="entry"></param>
        public void OnEntryProbabilityChanged(AtlasEntry entry)
        {
            RenormalizeProbabilities(entry);
        }

        /// <summary>
        /// Remove an entry and renormalize the remaining probabilities
        /// </summary>
        /// <param name="entry">Entry to remove</param>
        public void RemoveEntry(AtlasEntry entry)
        {
            if (entry != null && (Entries.Contains(entry)))
            {
                Entries.Remove(entry);
                // Passing null rescales all remaining entries to sum to 1, e.g. remaining 0.25 and
                // 0.25 become 0.5 and 0.5.
                RenormalizeProbabilities(null);
            }
        }

        /// <summary>
        /// Add a new entry
        /// </summary>
        /// <returns>new entry</returns>
        public AtlasEntry AddEntry()
        {
            AtlasEntry newEntry = new AtlasEntry(this);
            Entries.Add(newEntry);
            // Setting Probability renormalises the others around it, e.g. with a third entry the
            // new one gets 1/3 and the existing two share 2/3 in their old ratio.
            newEntry.Probability = 1.0f / Entries.Count;
            return newEntry;
        }

        /// <summary>
        /// Return a random entry
        /// </summary>
        /// <param name="fRnd">random floating point parameter in the range [0..1]</param>
        public AtlasEntry GetRandomEntry(float fRnd)
        {
            //store the last iteration
            AtlasEntry lastEntry = null;
            float fOffset = 0.0f;
            foreach (AtlasEntry entry in Entries)
            {
                lastEntry = entry;
                // Walks the cumulative ranges, e.g. probabilities 0.2 and 0.8 give [0,0.2] and
                // (0.2,1.0]; a boundary value goes to the earlier entry.
                if (fRnd >= fOffset && fRnd <= entry.Probability + fOffset)
                    return entry;
                else fOffset += entry.Probability;
            }
            //No result in the first loop - Rounding issues
            return lastEntry;
        }

        /// <summary>
        /// Renormalize probabilities after any textures' probability changed
        /// </summary>
        /// <param name="fix">Fixed Texture, shouldn't changed, can be null</param>
        public void RenormalizeProbabilities(AtlasEntry fix)
        {
            //avoid reentrance caused by the perecentage setter
            if (bNormalizationInProgress)
                return;
            // Setting entry.Probability below calls back into this method; the flag makes those
            // nested calls return at once.
            bNormalizationInProgress = true;

            //calculate current probability sum
            float fSum = 0.0f;
            foreach (AtlasEntry entry in Entries)
            {
                if (entry != fix)
                    fSum += entry.Probability;
            }
            //check for zero result - this may cause a weird situation
            //if all entries are set to zero. The user should make sure this never happens.
            //For debugging, assume all values equal likelyhood
            if (fSum == 0.0f)
            {
                //fill some values :/
                foreach (AtlasEntry entry in Entries)
                {
                    // With the flag set these assignments do not renormalise, so every entry ends
                    // at 1 and the total is the entry count rather than 1.
                    entry.Probability = 1.0f;
                }
                bNormalizationInProgress = false;
                return;
            }

            //result for each entry
            float fApply = 1.0f;

            //lock one entry
            if (fix != null)
            {
                // The fixed entry keeps its value and the rest share what remains, e.g. fixed 0.4
                // and others summing 0.3 get factor 0.6 / 0.3 = 2.
                fApply = 1.0f - fix.Probability;
            }

            //now normalize the factor
            fApply /= fSum;

            //now write to all entries except the fixed one
            foreach (AtlasEntry entry in Entries)
            {
                if (entry != fix)
                {
                    entry.Probability *= fApply;
                }
            }
            bNormalizationInProgress = false;
        }

        /// <summary>
        /// Public so entries can see it; it must return to false at each exit or renormalisation
        /// stops for good.
        /// </summary>
        public bool bNormalizationInProgress = false; //please don't modify

        /// <summary>
        /// Name of the texture file for this atlas
        /// </summary>
        [System.ComponentModel.Description("The texture used for the atlas")]
        [System.ComponentModel.Category("Atlas Properties")]
        public string TextureFile
        {
            get { return _textureFile; }
            set
            {
                // The event is raised only on an actual change of name.
                if (_textureFile != value)
                {
                    _textureFile = value;
                    if (OnTextureFileChanged != null)
                    {
                        OnTextureFileChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /* root file name of the atlas */
        public string _textureFile;

        /* texture size in pixels, used to display pixel-exact positions */
        public int TextureSizeX = 1;

        /* texture size in pixels, used to display pixel-exact positions */
        public int TextureSizeY = 1;

        /// <summary>
        /// Base size of the objects in the scene
        /// </summary>
        [System.ComponentModel.Description("The base size in units of the objects in the scene. Scaled by the relative size of a frame.")]
        [System.ComponentModel.Category("Atlas Properties")]
        public float BaseSizeX
        {
            get { return _baseSizeX; }
            set { _baseSizeX = value; }
        }

        [System.ComponentModel.Description("The base size in units of the objects in the scene. Scaled by the relative size of a frame.")]
        [System.ComponentModel.Category("Atlas Properties")]
        public float BaseSizeY
        {
            get { return _baseSizeY; }
            set { _baseSizeY = value; }
        }

        /* Size of a frame at the camera axis */
        public float _baseSizeX = 50.0f;
        public float _baseSizeY = 50.0f;

        /// <summary>
        /// Notification event
        /// </summary>
        public EventHandler OnTextureFileChanged = null;

        #region ICloneable Member

        /// <summary>
        /// Clones the atlas together with its entries
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            TextureAtlas clone = (TextureAtlas)MemberwiseClone();
            // Fresh list with cloned entries so edits to the clone do not touch the original's
            // entries.
            clone.Entries = new System.Collections.ArrayList(Entries.Count);

            foreach (TextureAtlas.AtlasEntry entry in Entries)
            {
                clone.Entries.Add(entry.Clone());
            }

            if (clone.Entries != null)
            {
                foreach (TextureAtlas.AtlasEntry entry in clone.Entries)
                {
                    // Point each cloned entry at the clone, otherwise renormalisation and pixel
                    // sizes would use the original atlas.
                    entry.Owner = clone;
                }
            }

            return clone;
        }
        #endregion

        /// <summary>
        /// FILE - Name of the file where the Atlas is saved
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        public string _filename;

        /// <summary>
        /// Gets or Sets an XML Attribute
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <param name="newval"></param>
        /// <param name="bWrite"></param>
        /// <returns></returns>
        public string AttributeValue(XmlDocument doc, XmlElement parent, string name, string newval, bool bWrite)
        {
            XmlAttribute attr;
            attr = parent.GetAttributeNode(name);
            // In read mode newval is the default returned when the attribute is missing; in write
            // mode the attribute is created if needed and null is returned.
            if (!bWrite)
            {
                if (attr == null)
                {
                    return newval;
                }
                else
                {
                    return attr.InnerText;
                }
            }
            else
            {
                if (attr == null)
                {
                    attr = doc.CreateAttribute(name);
                    parent.Attributes.Append(attr);
                }
                attr.InnerText = newval;
                return null;
            }
        }

        /// <summary>
        /// Save the atlas file
        /// </summary>
        /// <param name="filename">New filename, overriding the current, null for default</param>
        /// <returns></returns>
        public bool SaveToFile(string filename)
        {
            XmlDocument outDoc = null;
            XmlElement root = null;
            XmlElement childHints = null;
            XmlElement childImg = null;

            if (filename != null)
            {
                // A non-null argument replaces the stored name for later saves as well.
                _filename = filename;
            }
            if (string.IsNullOrEmpty(_filename))
            {
                return false;
            }

            try
            {
                outDoc = new XmlDocument();

                root = outDoc.CreateElement("root");
                outDoc.AppendChild(root);

                childHints = outDoc.CreateElement("Hints");
                root.AppendChild(childHints);

                // Write attributes of base element
                AttributeValue(outDoc, childHints, "Texture", _textureFile, true);
                // ToString uses the current culture, so the decimal separator in the file follows
                // the machine settings.
                AttributeValue(outDoc, childHints, "BaseSizeX", _baseSizeX.ToString(), true);
                AttributeValue(outDoc, childHints, "BaseSizeY", _baseSizeY.ToString(), true);

                foreach (AtlasEntry entry in Entries)
                {
                    childImg = outDoc.CreateElement("Image");

                    AttributeValue(outDoc, childImg, "Name", entry.Key, true);
                    AttributeValue(outDoc, childImg, "UVRange", string.Format("{0},{1},{2},{3}", entry.U1.ToString(), entry.V1.ToString(), entry.U2.ToString(), entry.V2.ToString()), true);
                    // Saved as a percentage, e.g. 0.25 is written as 25.
                    AttributeValue(outDoc, childImg, "Percentage", entry.ProbabilityPercentage.ToString(), true);
                    AttributeValue(outDoc, childImg, "Scale", entry.Scaling.ToString(), true);

                    root.AppendChild(childImg);
                }

                outDoc.Save(_filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }

            // Static event, so it is raised for a save of any atlas and only after a successful
            // write.
            if (OnAtlasFileSaved != null)
            {
                OnAtlasFileSaved(this, EventArgs.Empty);
            }
            return true;
        }

        public static TextureAtlas CreateFromFile(string filename)
        {
            // Starts with one default entry before loading.
            TextureAtlas result = new TextureAtlas();
            if (!result.LoadFromFile(filename))
                return null;
            return result;
        }

        public static EventHandler OnAtlasFileSaved;

        /// <summary>
        /// Load an atlas file as written by SaveToFile; its images replace the current entries
        /// </summary>
        /// <param name="filename">File to read, which becomes the atlas filename</param>
        /// <returns></returns>
        public bool LoadFromFile(string filename)
        {
            try
            {
                XmlDocument inDoc = new XmlDocument();
                inDoc.XmlResolver = null;
                inDoc.Load(filename);
                XmlElement root = inDoc.DocumentElement;

                // Read attributes of base element
                XmlElement childHints = root["Hints"];
                if (childHints != null)
                {
                    _textureFile = AttributeValue(inDoc, childHints, "Texture", _textureFile, false);
                    _baseSizeX = float.Parse(AttributeValue(inDoc, childHints, "BaseSizeX", _baseSizeX.ToString(), false));
                    _baseSizeY = float.Parse(AttributeValue(inDoc, childHints, "BaseSizeY", _baseSizeY.ToString(), false));
                }

                // The saved probabilities already sum to 1, so they are not renormalised one by one
                bNormalizationInProgress = true;
                Entries.Clear();
                foreach (XmlNode node in root.ChildNodes)
                {
                    XmlElement childImg = node as XmlElement;
                    if (childImg == null || childImg.Name != "Image")
                        continue;

                    AtlasEntry entry = new AtlasEntry(this);
                    entry.Key = AttributeValue(inDoc, childImg, "Name", null, false);
                    string[] uvRange = AttributeValue(inDoc, childImg, "UVRange", "0,0,1,1", false).Split(',');
                    entry.U1 = float.Parse(uvRange[0]);
                    entry.V1 = float.Parse(uvRange[1]);
                    entry.U2 = float.Parse(uvRange[2]);
                    entry.V2 = float.Parse(uvRange[3]);
                    entry.ProbabilityPercentage = float.Parse(AttributeValue(inDoc, childImg, "Percentage", "100", false));
                    entry.Scaling = float.Parse(AttributeValue(inDoc, childImg, "Scale", "1", false));
                    Entries.Add(entry);
                }
                bNormalizationInProgress = false;
            }
            catch (Exception ex)
            {
                bNormalizationInProgress = false;
                MessageBox.Show(ex.ToString());
                return false;
            }

            _filename = filename;
            return true;
        }
    }
}
