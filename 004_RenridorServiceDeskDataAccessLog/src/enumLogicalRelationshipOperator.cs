namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Comparison asked for by a query-by-example mask value; the numbers are those of
	/// NumbericSearchTypeEnum (1 equals ... 7 is null).
	/// </summary>
	public enum enumLogicalRelationshipOperator
	{
		CompareEquals = 1,
		CompareGreaterThan = 2,
		CompareGreaterThanEqualTo = 3,
		CompareLessThan = 4,
		CompareLessThanEqualTo = 5,
		CompareNotEqualTo = 6,
		CompareIsNull = 7
	}
}
