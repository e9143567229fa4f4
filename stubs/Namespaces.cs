// Stands in for the App42 storage, user, upload and response parts and MiniJSON: GuiManager.cs
// names these namespaces in its usings and calls nothing in them.
namespace App42CSharp.App42Service.Storage
{
}

namespace App42CSharp.App42Service.User
{
}

namespace App42CSharp.App42Service.Upload
{
}

namespace App42CSharp.App42Response
{
}

namespace MiniJSON
{
}
