/*
 * SQL comparison operators padded with spaces for placing between a column and a value; IsNull
 * instead ends a predicate by itself.
 */
namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class RelationshipOperator
    {
        public static string EqualTo = " = ";
        public static string LessThan = " < ";
        public static string GreaterThan = " > ";
        public static string LessThanOrEqualTo = " <= ";
        public static string GreaterThanOrEqualTo = " >= ";
        public static string NotEqualTo = " <> ";
        public static string IsNull = " IS NULL ";
    }
}
