// Stand-in for the HOTween tween library's namespaces: the scripts import them and call nothing.
// A namespace is seen from another assembly only through a type in it, hence the markers.
namespace Holoville.HOTween
{
	class Marker
	{
	}
}

namespace Holoville.HOTween.Core
{
	class Marker
	{
	}
}
