// Stand-in for SQL Server Compact's SqlCeCommandBuilder. The suite (012 ResultsDAL) only declares two
// fields of this type and never makes one or calls a member, so the type has no members.
namespace System.Data.SqlServerCe
{
	public sealed class SqlCeCommandBuilder
	{
	}
}
