/*
 * Generic image identifiers; COUNT, equal to 5, counts those before it.
 */
namespace MapEditor.Scenario
{
	public enum EGenericImages
	{
		TICK,
		CROSS,
		PROFILE_SILHOUETTE,
		ESTATE_SILHOUETTE,
		PROFILE_SILHOUETTE_QUESTION,
		COUNT
	}
}
