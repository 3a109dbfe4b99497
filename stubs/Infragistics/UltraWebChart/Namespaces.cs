// The present 007 files name these namespaces of the chart library in using lines only; nothing of them
// is called. Each holds one empty type so that the namespace exists.
namespace Infragistics.UltraChart.Base.Style
{
	internal sealed class NamespaceHolder
	{
	}
}

namespace Infragistics.UltraChart.Base.Style3D
{
	internal sealed class NamespaceHolder
	{
	}
}

namespace Infragistics.UltraChart.Base.Service
{
	internal sealed class NamespaceHolder
	{
	}
}

namespace Infragistics.UltraChart.Service
{
	internal sealed class NamespaceHolder
	{
	}
}

namespace Infragistics.UltraChart.Render.ActiveImage.Layout
{
	internal sealed class NamespaceHolder
	{
	}
}

namespace Infragistics.UltraChart.Shared.Util
{
	internal sealed class NamespaceHolder
	{
	}
}
