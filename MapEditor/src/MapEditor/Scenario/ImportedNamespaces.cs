// Namespaces that ScenarioDialog.cs and Scenario/DataResource_BotKingSettings.cs import. Nothing the
// editor uses lives in them any more; they are declared so the imports resolve.
namespace MapEditor.Properties
{
}

namespace EditorBase.Data
{
}
