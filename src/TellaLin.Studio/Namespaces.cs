// Namespaces that TellaLin Studio imports but that hold no type of this product.
namespace TellaLin.Interfaces.Calculation
{
}

namespace TellaLin.Interfaces.Client
{
}

namespace TellaLin.Interfaces.Dba
{
}

namespace TellaLin.Locale.Interfaces.Controls
{
}

namespace TellaLin.Locale.Interfaces.Resources
{
}

namespace TellaLin.Xtras
{
}
