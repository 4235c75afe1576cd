/*
 * Plays character sprite clips on a main tk2d animator, and one-shot effects on separate slash and
 * explode animators. PlayAnimation maps each enum value to a clip. Run and KO names come from the
 * active skin in CharacterSkinManager, Appear and Disappear use fixed names, and Slash and Explode
 * go to their own animators. A sprite clip either replaces the main clip at once or, when marked
 * additional, waits in a coroutine until the current clip ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
    public tk2dSpriteAnimator MainAnimator;

    public List<tk2dSpriteAnimator> SlashAnimatorList;

    public tk2dSpriteAnimator ExplodeAnimator;

    private const string RUN_ANIM_POSTFIX = "_Run";
    private const string KO_ANIM_POSTFIX = "_KO";

    private const string APPEAR_ANIM = "Character_Appear";
    private const string DISAPPEAR_ANIM = "Character_Disappear";

    public void OnMainMenuLoaded()
    {
        PlayAnimation(CharacterAnimationEnum.Run);
    }

    public void PlayAnimation(CharacterAnimationEnum characterAnim, bool isAdditional = false, float animSpeed = 1f)
    {
        switch (characterAnim)
        {
            case CharacterAnimationEnum.Run:
                // The clip name is the active skin's name plus a suffix, so a skin named Ninja
                // plays Ninja_Run, and each skin needs its own Run and KO clips.
                PlaySpriteAnimation(CharacterSkinManager.Instance.ActiveCharacterSkin.SkinName + RUN_ANIM_POSTFIX, 0.001f, isAdditional);
                break;
            case CharacterAnimationEnum.Appear:
                PlaySpriteAnimation(APPEAR_ANIM, 0.001f, isAdditional);
                break;
            case CharacterAnimationEnum.Disappear:
                PlaySpriteAnimation(DISAPPEAR_ANIM, 0.001f, isAdditional);
                break;
            case CharacterAnimationEnum.Slash:
                // Slash and Explode ignore isAdditional and play on their own animators, leaving
                // the main clip running.
                PlaySlashAnimation();
                break;
            case CharacterAnimationEnum.Explode:
                PlayExplodeAnimation();
                break;
            case CharacterAnimationEnum.KO:
                PlaySpriteAnimation(CharacterSkinManager.Instance.ActiveCharacterSkin.SkinName + KO_ANIM_POSTFIX, 0.001f, isAdditional);
                break;
            default:
                break;
        }
    }

    private void PlaySpriteAnimation(string animationName, float playFrom = 0.001f, bool isAdditional = false)
    {
        if (!isAdditional)
        {
            MainAnimator.PlayFrom(animationName, playFrom);
        }
        else
        {
            StartCoroutine(PlaySpriteAnimationAdditional(animationName, playFrom));
        }
    }

    private IEnumerator PlaySpriteAnimationAdditional(string animationName, float playFrom)
    {
        // Polls once per frame until the main animator stops playing its current clip, then starts
        // the new clip with isAdditional false so it plays immediately.
        while (MainAnimator.IsPlaying(MainAnimator.CurrentClip))
        {
            yield return null;
        }

        PlaySpriteAnimation(animationName, playFrom);
    }

    private void PlayExplodeAnimation()
    {
        ExplodeAnimator.Play();
    }

    private void PlaySlashAnimation()
    {
        // NextInt's upper bound is exclusive; an empty list throws here.
        int random = Utilities.NextInt(0, SlashAnimatorList.Count);
        SlashAnimatorList[random].Play();
    }
   
}
