// Stand-in for DOTween (DG.Tweening), the tween plug-in: only its namespace, which Ads imports and
// does not use.
namespace DG.Tweening
{
    public static class DOTween { }
}
