// Stand-in for the namespace nsoftware.MibeNo (missing): core/BribeNexException.cs and 002's
// InternalEmailManager.cs import it, and no present file uses a type from it. A namespace needs
// a type to exist, so it holds only this empty one.
namespace nsoftware.MibeNo
{
	internal sealed class MibeNoNamespace
	{
	}
}
