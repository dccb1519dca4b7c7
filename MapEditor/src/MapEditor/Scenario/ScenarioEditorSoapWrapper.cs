using System;
using System.Runtime.Serialization;

namespace MapEditor.Scenario
{
	/// <summary>
	/// Serialization delegates the editor's data to the ScenarioEditor singleton; the wrapper
	/// itself stores only a version number written ahead of that data.
	/// </summary>
	[Serializable]
	public class ScenarioEditorSoapWrapper : ISerializable
	{
		public ScenarioEditorSoapWrapper(SerializationInfo info, StreamingContext ctxt)
		{
			short version = info.GetInt16("Scenario_Wrapper_Version");
			ScenarioEditor.Instance().DeserializeData(info, ctxt);
			// An import is complete here: the nested objects are built before this constructor runs.
			ScenarioEditor.Instance().OnAfterDeserialization();
		}

		public ScenarioEditorSoapWrapper()
		{
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Scenario_Wrapper_Version", (short) 0);
			ScenarioEditor.Instance().SerializeData(info, ctxt);
		}
	}
}
