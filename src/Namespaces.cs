// Namespaces of the game that scripts import before any type of theirs is in the build.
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
