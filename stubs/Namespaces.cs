// Stand-in for the HMI runtime: the namespaces that the widget's usings name and
// that it takes nothing from. A namespace exists in an assembly only through a type.
namespace Kernel.Services { internal class Placeholder { } }
namespace Kernel.Logging { internal class Placeholder { } }
namespace Kernel.Reporting { internal class Placeholder { } }
namespace Kernel.Diagnostics { internal class Placeholder { } }
namespace Kernel.Utils { internal class Placeholder { } }
namespace Kernel.Tag.Attributes { internal class Placeholder { } }
namespace Kernel.SmartFunctionLibrary.Attributes { internal class Placeholder { } }
