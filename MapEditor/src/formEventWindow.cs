/*
 * Wraps event units and game enum values with display names, so that list controls, which show
 * each item's ToString result, can list them and still hand back the underlying value. Each
 * wrapper fixes its text when it is constructed and returns that text from ToString.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System.Xml.Schema;

using MapEditor;

class EventUnitWrapper
{
    MapEditor.Scenario.EventUnit m_pEventUnit;
    string m_pDisplayText;

    public EventUnitWrapper(MapEditor.Scenario.EventUnit pEventUnit)
    {
        m_pEventUnit = pEventUnit;


        // The assert fires only in debug builds; in release a null unit gets past it and leaves
        // the text null until the fallback below.
        System.Diagnostics.Debug.Assert(m_pEventUnit != null, "Listbox item has no trigger/action to point to. Panic!");

        MapEditor.Scenario.EventUnit pEventUnit1 = m_pEventUnit;
        if (pEventUnit1 != null)
        {
            // The shown text is the description from the unit's template.
            MapEditor.Scenario.EventUnitTemplate pEventUnitTemplate = pEventUnit1.GetTemplateFromIndex();
            m_pDisplayText = pEventUnitTemplate.Description;
        }

        // Covers both a null unit and a template without a description, so ToString still yields
        // text.
        if (m_pDisplayText == null)
        {
            m_pDisplayText = "MISSING DESCRIPTION";
        }
    }

    public override string ToString()
    {
        return m_pDisplayText;
    }

    public MapEditor.Scenario.EventUnit EventUnitInstance
    {
        get { return m_pEventUnit; }
    }
}

public class ObjectiveTypeItem
{
    public StrongholdBase.ObjectiveType_e m_eObjectiveType;
    public string m_pName;

    public ObjectiveTypeItem(StrongholdBase.ObjectiveType_e eObjectiveType, string pName)
    {
        m_eObjectiveType = eObjectiveType;
        m_pName = pName;
    }

    public override string ToString()
    {
        return m_pName;
    }
}

public class TimeOfDayItem
{
    public StrongholdBase.DayDefinitions.TimeOfDay_e m_eTimeOfDay;
    public string m_pName;

    /// <summary>
    /// The name is copied from a null-terminated sbyte string, so the pointer need not stay valid
    /// after construction.
    /// </summary>
    public unsafe TimeOfDayItem(StrongholdBase.DayDefinitions.TimeOfDay_e eTimeOfDay, sbyte* szName)
    {
        m_eTimeOfDay = eTimeOfDay;
        m_pName = new string(szName);
    }

    public override string ToString()
    {
        return m_pName;
    }
}

public class WeatherConditionItem
{
    public StrongholdBase.WeatherManager.WeatherConditions_e m_eWeatherCondition;
    public string m_pName;

    /// <summary>
    /// As with the time-of-day item, the name is copied out of the native null-terminated string
    /// here.
    /// </summary>
    public unsafe WeatherConditionItem(StrongholdBase.WeatherManager.WeatherConditions_e eWeather, sbyte* szName)
    {
        m_eWeatherCondition = eWeather;
        m_pName = new string(szName);
    }

    public override string ToString()
    {
        return m_pName;
    }
}
