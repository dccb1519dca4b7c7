using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Ionic.Zip;


namespace MapEditor.Scenario
{
    public partial class ScenarioEditor : IDisposable
    {
        /// <summary>
        /// Returns the editor to an empty scenario. The trigger and action templates and the
        /// context map are kept. Only scenario data is dropped, and event IDs are handed out from
        /// zero again.
        /// </summary>
        public void Reset()
        {
            m_xEventList.Clear();
            m_iNextEventID = 0;
            // Map settings, starting goods and availability are replaced with new objects, but the
            // briefing and invasion namespace are reset in place. A reference taken earlier from
            // GetMapSettings, GetStartingGoods or GetAvailability still points at the old object.
            m_pMapSettings = new MapSettings();
            m_pStartingGoods = new StartingGoods();
            m_pItemAvailability = new Availability();
            m_xMissionBriefing.Reset();
            m_xInvasionNamespace.Reset();
        }

        /// <summary>
        /// The List enumerator is a struct, so it is boxed here. Callers must unbox it to
        /// List&lt;EventUnitTemplate&gt;.Enumerator. Changing the list while enumerating makes
        /// MoveNext throw InvalidOperationException.
        /// </summary>
        public ValueType GetTriggerTemplateEnum()
        {
            return m_xTriggerTemplateList.GetEnumerator();
        }
        // Get an event unit template by its position in the list of trigger units.
        // This is _NOT_ the ID of the unit. The order is sorted by the xml file and
        // can be different to the ID of the pieces.
        public EventUnitTemplate GetTriggerTemplateFromIndex(int iIndex)
        {
            // Any index outside the list, including a negative one, gives null rather than an
            // exception.
            return (iIndex >= 0 && iIndex < m_xTriggerTemplateList.Count) ? m_xTriggerTemplateList[iIndex] : null;
        }

        // Returns the index to the given trigger unit or -1 if not found.
        public int GetTriggerTemplateIndexFromID(string pID)
        {
            // Linear search with ordinal, case-sensitive string equality. If two templates share
            // an ID, the first one in file order wins.
            for (int i = 0; i < m_xTriggerTemplateList.Count; ++i)
            {
                if (m_xTriggerTemplateList[i].ID == pID)
                {
                    return i;
                }
            }
            return -1;
        }

        public ValueType GetActionTemplateEnum()
        {
            return m_xActionTemplateList.GetEnumerator();
        }
        // Get an event unit template by its position in the list of action units.
        // This is _NOT_ the ID of the unit. The order is sorted by the xml file and
        // can be different to the ID of the pieces.
        public EventUnitTemplate GetActionTemplateFromIndex(int iIndex)
        {
            return (iIndex >= 0 && iIndex < m_xActionTemplateList.Count) ? m_xActionTemplateList[iIndex] : null;
        }
        
        // Returns the index to the given action unit or -1 if not found.
        public int GetActionTemplateIndexFromID(string pID)
        {
            for (int i = 0; i < m_xActionTemplateList.Count; ++i)
            {
                if (m_xActionTemplateList[i].ID == pID)
                {
                    return i;
                }
            }
            return -1;
        }

        public EventUnitTemplate GetActionTemplateFromID(string pID)
        {
            int pIndex = GetActionTemplateIndexFromID(pID);
            return pIndex >= 0 ? m_xActionTemplateList[pIndex] : null;
        }

        public Event GetEventByIndex(int iIndex)
        {
            return (m_xEventList.Count > iIndex)? m_xEventList[iIndex] : null;
        }

        public ValueType GetEventEnum()
        {
            return m_xEventList.GetEnumerator();
        }

        public int GetEventCount()
        {
            return m_xEventList.Count;
        }

        /// <summary>
        /// Swaps in a new event at the same position and returns the one it replaced. The caller
        /// owns the returned event.
        /// </summary>
        public Event ReplaceEvent(int iIndex, Event pEvent)
        {
            if (iIndex < m_xEventList.Count)
            {
                Event current = m_xEventList[iIndex];
                m_xEventList[iIndex] = pEvent;
                // The new event takes the replaced event's ID, so ordering by day and then ID
                // keeps its place among events on the same day.
                pEvent.GetIDFrom(current);

                // The old event is no longer needed. Flag the events that its a clone
                // this will mean that the event IDs of any units will not be released when the
                // event class is disposed.
                current.IsClone = true;
                // The new event becomes the owner of the IDs it took over, so disposing it will
                // release them.
                pEvent.IsClone = false;
                return current;
            }
            MessageBox.Show("Event to be replaced is out of bounds. Baaaad!");
            return null;
        }

        /// <summary>
        /// List.Sort is not stable, so the ID tie-break in CompareEventsByDay is what keeps
        /// same-day events in a fixed order.
        /// </summary>
        public void ResortEventsByDay()
        {
            m_xEventList.Sort(CompareEventsByDay);
        }

        public void AddEvent(Event pEvent)
        {
            m_xEventList.Add(pEvent);
        }

        /// <summary>
        /// The event is disposed even when it was not in the list. Null is tolerated: Remove(null)
        /// just returns false.
        /// </summary>
        public void RemoveEvent(Event pEvent)
        {
            m_xEventList.Remove(pEvent);

            if (pEvent != null)
                pEvent.Dispose();
        }

        // Returns the next event ID value and increments. Used by events when they first start in existence.
        public int AdvanceEventID()
        {
            // Post-increment: the first call after construction or Reset returns 0, then 1, 2 and
            // so on.
            int iRV = m_iNextEventID;
            m_iNextEventID++;
            return iRV;
        }

		// Map a script context string to its index.
		// handles errors by basically ignoring it. (just returning zero)
        public int GetContextIndexFromScript(string pScript)
        {
			// An unknown string also yields 0, the same index as "gold", so the two cannot be told
			// apart. Keys are lowercase because the input is lowercased before the lookup. A null
			// pScript throws.
			int iIndex = 0;
			// Assumes script context strings are never empty.
			if (!m_pContextMap.TryGetValue(pScript.ToLower(), out iIndex))
			{
				iIndex = 0;
			}
			return iIndex;
        }

        public MapSettings GetMapSettings()
        {
            return m_pMapSettings;
        }

        public StartingGoods GetStartingGoods()
        {
            return m_pStartingGoods;
        }

        public Availability GetAvailability()
        {
            return m_pItemAvailability;
        }

        public MissionBriefing GetMissionBriefing()
        {
            return m_xMissionBriefing;
        }

        public InvasionNamespace GetInvasionNamespace()
        {
            return m_xInvasionNamespace;
        }

        public bool Initialised
        {
            get
            {
                return (m_bInitialised);
            }
        }

        // Serializeation stuff:
        public void SerializeData(SerializationInfo info, StreamingContext ctxt)
        {
            // The version tag goes first so a reader can branch on the format. Key names form the
            // saved format, so renaming one breaks existing files.
            info.AddValue("ScenarioEditor_Version", (short)4);
          
            // Map settings:
            info.AddValue("MapSettings", m_pMapSettings);
            info.AddValue("StartingGoods", m_pStartingGoods);
            info.AddValue("Availability", m_pItemAvailability);

            // Events:
            info.AddValue("EventCount", m_xEventList.Count);
            // Stored so the counter can be restored along with the events it has already numbered.
            info.AddValue("NextEventID", m_iNextEventID);
            // Events are stored as "Event0", "Event1", and so on, with EventCount telling how many
            // keys to read. For example, three events give Event0 to Event2.
            int iIndex = 0;
            foreach (Event evnt in m_xEventList)
            {
                info.AddValue("Event" + iIndex, evnt);
                ++iIndex;
            }
        }

        public void OnAfterDeserialization()
        {
            // Map settings:
            m_pMapSettings.OnAfterDeserialization();
        }

        /// <summary>
        /// Orders events by RealDay, then by ID. IDs come from AdvanceEventID, so same-day events
        /// fall in creation order. For example, (day 3, ID 7) sorts before (day 3, ID 9), and both
        /// sort after (day 2, ID 12). It returns 0 only when both day and ID match. Null events
        /// throw.
        /// </summary>
        public static int CompareEventsByDay(Event pFirstEvent, Event pSecondEvent)
        {
            if (pFirstEvent.RealDay < pSecondEvent.RealDay)
            {
                return -1;
            }
            else if (pFirstEvent.RealDay > pSecondEvent.RealDay)
            {
                return 1;
            }
            else
            {
                // The events have the same scenario day. Sort these by which order they were created (unique ID)
                if (pFirstEvent.ID < pSecondEvent.ID)
                {
                    return -1;
                }
                else if (pFirstEvent.ID > pSecondEvent.ID)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Created on first call with no locking, so the first call must not race from several
        /// threads.
        /// </summary>
        public static ScenarioEditor Instance()
        {
            if (sm_singleton == null)
            {
                sm_singleton = new ScenarioEditor();
            }
            return sm_singleton;
        }

        /// <summary>
        /// Private, so Instance() is the only way to get an editor. The context map, map settings,
        /// starting goods and availability stay null until they are set up, so calls that use them
        /// throw before then.
        /// </summary>
        private unsafe ScenarioEditor()
        {
            m_bInitialised = false;
            m_xTriggerTemplateList = new List<EventUnitTemplate>();
            m_xActionTemplateList = new List<EventUnitTemplate>();
            m_xEventList = new List<Event>();
            m_xMissionBriefing = new MissionBriefing();
            m_xInvasionNamespace = new InvasionNamespace();
            m_pCallbackHandler = null;
        }


        /// <summary>
        /// Sets up the context map, reads the trigger and action templates, starts with an empty
        /// scenario and loads the scenario images and objective icons. Initialised is true only when
        /// the templates were read.
        /// </summary>
        public unsafe void Init()
        {
            // The templates name script contexts, so the map must exist before they are read.
            InitContextMapping();
            m_bInitialised = ReadTemplatesFromXMLFile(Util.GetDataFilePath(sm_pszTemplatesFileName));
            Reset();

            ResourceManager.Init();
            ObjectiveIconPickerDialog.Init();

            if (m_pCallbackHandler == null)
            {
                m_pCallbackHandler = ScenarioEditorCallbackHandler.Create(this);
            }
        }

        /// <summary>
        /// Drops the events (releasing their invasion names), the templates, the images and the
        /// engine's callback handler.
        /// </summary>
        public unsafe void DeInit()
        {
            while (m_xEventList.Count > 0)
            {
                RemoveEvent(m_xEventList[0]);
            }

            foreach (EventUnitTemplate pTemplate in m_xTriggerTemplateList)
            {
                pTemplate.Dispose();
            }
            m_xTriggerTemplateList.Clear();
            foreach (EventUnitTemplate pTemplate in m_xActionTemplateList)
            {
                pTemplate.Dispose();
            }
            m_xActionTemplateList.Clear();

            ResourceManager.DeInit();
            ObjectiveIconPickerDialog.DeInit();

            if (m_pCallbackHandler != null)
            {
                ScenarioEditorCallbackHandler.Destroy(m_pCallbackHandler);
                m_pCallbackHandler = null;
            }

            m_bInitialised = false;
        }

        /// <summary>
        /// Replaces the scenario with the one SerializeData wrote. The events of the replaced
        /// scenario release their invasion names first; the loaded events arrive as clones and
        /// reserve theirs when the scenario takes them over.
        /// </summary>
        public void DeserializeData(SerializationInfo info, StreamingContext ctxt)
        {
            short v = info.GetInt16("ScenarioEditor_Version");

            while (m_xEventList.Count > 0)
            {
                RemoveEvent(m_xEventList[0]);
            }

            m_pMapSettings = (MapSettings)info.GetValue("MapSettings", typeof(MapSettings));
            m_pStartingGoods = (StartingGoods)info.GetValue("StartingGoods", typeof(StartingGoods));
            m_pItemAvailability = (Availability)info.GetValue("Availability", typeof(Availability));

            int iEventCount = info.GetInt32("EventCount");
            for (int i = 0; i < iEventCount; ++i)
            {
                Event evnt = (Event)info.GetValue("Event" + i, typeof(Event));
                evnt.IsClone = false;
                m_xEventList.Add(evnt);
            }
            m_iNextEventID = info.GetInt32("NextEventID");
        }

        /// <summary>
        /// Called through the engine's callback handler while a map is written for the game: the
        /// header goes into the archive and the script is returned, both with the events in day order.
        /// </summary>
        internal unsafe string ExportScenario(VArchive* xSaveArchive)
        {
            List<Event> xEventList = new List<Event>(m_xEventList);
            xEventList.Sort(CompareEventsByDay);

            WriteHeaderToArchive(xSaveArchive, xEventList);
            return GenerateScript(xEventList);
        }

        #region private_methods
        private void ReleaseResources()
        {
            DeInit();
        }

        /// <summary>
        /// Appends to the template lists without clearing them, so loading twice duplicates every
        /// template. Triggers and actions are numbered separately from 0, so their numbers overlap.
        /// On an exception, templates read before the failure stay in the lists. A missing section
        /// just leaves that list empty and still returns true.
        /// </summary>
        private bool ReadTemplatesFromXMLFile(string pxFileName)
        {
            try
            {
                XmlDocument pDoc = new XmlDocument();
                // Stops the loader from fetching external resources such as DTDs.
                pDoc.XmlResolver = null;
                pDoc.Load(pxFileName);

                XmlElement pRoot = pDoc.DocumentElement;
                if (pRoot != null)
                {
                    // Load triggers:
                    XmlNode pTriggersList = pRoot.SelectSingleNode("triggers");
                    if (pTriggersList != null)
                    {
                        // Only accepted "trigger" elements take a number. Comments or other
                        // elements in between do not, so each template's number equals its list
                        // index. For example, three triggers split by comments get 0, 1 and 2.
                        int iNum = 0;
                        foreach (XmlNode node in pTriggersList.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                if (node.Name == "trigger")
                                {
                                    // This is a trigger
                                    EventUnitTemplate pTemplate = new EventUnitTemplate(iNum, node);				
                                    m_xTriggerTemplateList.Add(pTemplate);
                                    ++iNum;
                                }
                            }
                        }
                    }

                    // Load actions:
                    XmlNode pActionsList = pRoot.SelectSingleNode("actions");
                    if (pActionsList != null)
                    {
                        int iNum = 0;
                        foreach (XmlNode node in pActionsList.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                if (node.Name == "action")
                                {
                                    // This is an action
                                    EventUnitTemplate pTemplate = new EventUnitTemplate(iNum, node);				
                                    m_xActionTemplateList.Add(pTemplate);
                                    ++iNum;
                                }
                            }
                        }
                    }			
                }
                else
                {
                    MessageBox.Show("Cannot open scenario XML file. Aborting.");
                    return false;    
                }

        	} 
            catch(Exception e)
	        {
                MessageBox.Show(e.Message, "Error loading the scenario XML file");
		        return false;
	        }

            return true;
        }

        /// <summary>
        /// The values must match the engine's context numbering. Keys must be lowercase to match
        /// the lowercased lookup. Add throws on a duplicate key, so each name may appear only once.
        /// SortedList orders by key, so the order of the Add calls does not matter.
        /// </summary>
        private void InitContextMapping()
        {
            m_pContextMap = new SortedList<string, int>();
            // This map must reflect the script context values of the engine
            m_pContextMap.Add("gold", 0);                  
			m_pContextMap.Add("honour", 1);              
			m_pContextMap.Add("wood", 2);                 
			m_pContextMap.Add("stone", 3);                
			m_pContextMap.Add("iron", 4);                 
			m_pContextMap.Add("pitch", 5);                
			m_pContextMap.Add("wheat", 6);                
			m_pContextMap.Add("flour", 7);                
			m_pContextMap.Add("hops", 8);                 
			m_pContextMap.Add("wool", 9);                 
			m_pContextMap.Add("apple", 10);                
			m_pContextMap.Add("cheese", 11);               
			m_pContextMap.Add("meat", 12);                 
			m_pContextMap.Add("bread", 13);                
			m_pContextMap.Add("ale", 14);                  
			m_pContextMap.Add("spear", 15);                
			m_pContextMap.Add("pike", 16);                 
			m_pContextMap.Add("bow", 17);                  
			m_pContextMap.Add("crossbow", 18);              
			m_pContextMap.Add("sword", 19);                
			m_pContextMap.Add("mace", 20);                 
			m_pContextMap.Add("armour", 21);               
			m_pContextMap.Add("venison", 22);              
			m_pContextMap.Add("honey", 23);                
			m_pContextMap.Add("clothes", 24);              
			m_pContextMap.Add("wine", 25);                 
			m_pContextMap.Add("vegetable", 26);            
			m_pContextMap.Add("candles", 27);              
			m_pContextMap.Add("treasurygoods", 28);        
			m_pContextMap.Add("granarygoods", 29);         
			m_pContextMap.Add("stockpilegoods", 30);       
			m_pContextMap.Add("armourygoods", 31);        
			m_pContextMap.Add("keepgoods", 32);           
			m_pContextMap.Add("proximity", 33);             
			m_pContextMap.Add("soldier", 34);             
			m_pContextMap.Add("granary", 35);         
			m_pContextMap.Add("calender", 36);              
			m_pContextMap.Add("population", 37);            
			m_pContextMap.Add("housing", 38);               
			m_pContextMap.Add("popularity", 39);            
			m_pContextMap.Add("archer", 40);                
			m_pContextMap.Add("swordsman", 41);              
			m_pContextMap.Add("pikeman", 42);                
			m_pContextMap.Add("maceman", 43);                
			m_pContextMap.Add("crossbowman", 44);            
			m_pContextMap.Add("knight", 45);                 
			m_pContextMap.Add("monk", 46);                   
			m_pContextMap.Add("outlaw", 47);                 
			m_pContextMap.Add("ladderman", 48);             
			m_pContextMap.Add("siegetower", 49);            
			m_pContextMap.Add("mantlet", 50);                
			m_pContextMap.Add("batteringram", 51);          
			m_pContextMap.Add("burningcart", 52);           
			m_pContextMap.Add("catapult", 53);              
			m_pContextMap.Add("trebuchet", 54);             
			m_pContextMap.Add("sapper", 55);                
			m_pContextMap.Add("fightingpeasant", 56);      
			m_pContextMap.Add("manatarms", 57);             
			m_pContextMap.Add("ranger", 58);                
			m_pContextMap.Add("pilgrim", 59);               
			m_pContextMap.Add("bears", 60);                 
			m_pContextMap.Add("wolves", 61);                
			m_pContextMap.Add("time", 62);                                             
        }

        // Given a list of events, generate the script for them.
        private string GenerateScript(List<Event> xEventList)
        {
            // The layout is: newline, starting goods script, newline, availability script, then
            // each event followed by a newline.
            string pScript = "\n" + m_pStartingGoods.GenerateScript() + "\n" + m_pItemAvailability.GenerateScript();

            // The index passed to each event is its position in xEventList, not its ID. Reordering
            // the list before generating therefore changes the indices. For example, two events
            // get GenerateScript(0) and GenerateScript(1).
            int iEventIndex = 0;
            foreach (Event evnt in xEventList)
            {
                String str = evnt.GenerateScript(iEventIndex);
                pScript += str + "\n";
                iEventIndex++;
            }
            return pScript;
        }

        /// <summary>
        /// Header layout: format version, event count, each event's header with its list position,
        /// then map settings. A reader must consume the fields in this order.
        /// </summary>
        private unsafe void WriteHeaderToArchive(VArchive* xSaveArchive, List<Event> xEventList)
        {
            xSaveArchive->DoVersion(0); // Always write current version of the saving format.
    
            int iIndex = 0;	    
            xSaveArchive->Do(xEventList.Count);

            foreach (Event evnt in xEventList)
            {
                evnt.WriteHeaderToArchive(xSaveArchive, iIndex);
                ++iIndex;
            }

            m_pMapSettings.WriteHeaderToArchive(xSaveArchive);
        }

        #endregion

        #region member_variables
        private static ScenarioEditor sm_singleton = null;
        private const string sm_pszTemplatesFileName = "editor_data/scenario_templates.xml";
        private bool m_bInitialised;
        private readonly List<EventUnitTemplate> m_xTriggerTemplateList;
        private readonly List<EventUnitTemplate> m_xActionTemplateList;
        private readonly List<Event> m_xEventList;
        private MapSettings m_pMapSettings;
        private StartingGoods m_pStartingGoods;
        private Availability m_pItemAvailability;
        private readonly MissionBriefing m_xMissionBriefing;
        private readonly InvasionNamespace m_xInvasionNamespace;
        private SortedList<string, int> m_pContextMap;
        private int m_iNextEventID;
        //-----------------------------------
        private unsafe ScenarioEditorCallbackHandler* m_pCallbackHandler;
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {ReleaseResources();}
        }

        #endregion
    }
}
