// Replacement of DOTween's used part: the getter/setter delegates (DG.Tweening.Core) and the options namespace.
namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
	// The scripts import this namespace but name nothing in it; a tween's options type lives here in DOTween.
	public struct VectorOptions { }
}
