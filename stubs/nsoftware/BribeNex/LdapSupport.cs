// Stand-ins for the missing public enums of the Ldap component (no member is named by any caller;
// the values are the engine's numbers: the modification operations, firewall types, alias
// dereferencing and search scopes of LDAP).
namespace nsoftware.BribeNex
{
	public enum LdapAttrModOps
	{
	}

	public enum LdapFirewallTypes
	{
	}

	public enum LdapSearchDerefAliases
	{
	}

	public enum LdapSearchScopes
	{
	}
}
