// Namespaces that scripts import but that hold no type of this build.
namespace Client.UI
{
}

namespace Game
{
}

namespace Services.Platform
{
}

namespace Services.UserRequest
{
}
