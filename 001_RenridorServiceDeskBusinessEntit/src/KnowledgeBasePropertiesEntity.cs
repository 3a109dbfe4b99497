namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Knowledge base properties: the options of the knowledge base, kept as option rows.
	/// </summary>
	public class KnowledgeBasePropertiesEntity : OptionsEntity
	{
		/// <summary>
		/// Option ids of the knowledge base properties.
		/// </summary>
		public enum OptionEnum
		{
			PUBLIC_KNOWLEDGE_BASE = OptionsEntityEnum.PublicKnowledgeBase,
			ALLOW_INDEXING = OptionsEntityEnum.AllowKnowledgeBaseIndexing,
			SEARCH_RESULTS_DISPLAY_MODE = OptionsEntityEnum.SearchResultsMode
		}
	}
}
