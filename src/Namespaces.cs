// Namespaces that scripts import without using any of their types. Each only has to exist.
namespace GALTEVIO
{
}

namespace Entities
{
}

namespace Enums
{
}

namespace m.math
{
}

namespace m.utils
{
}

namespace ToolsFramework
{
}

namespace Flower.ScrollDepth
{
}
