// Stand-in for the DOTween tweening library: SoundSettingController imports it and uses nothing.
namespace DG.Tweening
{
}
