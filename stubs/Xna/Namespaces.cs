// Stand-in for Microsoft XNA Framework 3.1: these namespaces appear only in the game's using
// directives, so they are declared and stay empty.
namespace Microsoft.Xna.Framework.Audio { }
namespace Microsoft.Xna.Framework.Media { }
namespace Microsoft.Xna.Framework.GamerServices { }
namespace Microsoft.Xna.Framework.Storage { }
