// Stand-in for the Boo runtime that UnityScript-compiled scripts import: the namespaces Boo.Lang
// and Boo.Lang.Runtime, which the scripts name in using lines and call nothing from.

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
}
