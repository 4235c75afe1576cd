/*
 * Character skin carousel in the main menu. It collects one CharacterSkinInfoHolder per child of
 * the scroll view's content. It shows only the holder whose skin name matches the selected skin
 * and shows a not-enough-gold label when that skin is locked. Prev and next presses ask
 * CharacterSkinManager to move the selection and toggle each arrow's greyed-out overlay depending
 * on whether the move succeeded.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UICharacterSelection : MonoBehaviour 
{

    #region PROPERTIES

    public ScrollRect ScrollRect;
    public Text NotEnoughGoldText;

    public Button_SelectPrevCharacter PrevButton;
    public Button_SelectNextCharacter NextButton;

    #endregion

    #region CONSTANTS
    private const string NOT_ENOUGH_GOLD_TEXT = "Not Enough Gold ";
    #endregion

    #region PRIVATE PROPERTIES
    private List<CharacterSkinInfoHolder> _skinInfoHolderList;
    #endregion

    #region MONOBEHAVIOURS

    private void Awake()
    {
        _skinInfoHolderList = new List<CharacterSkinInfoHolder>();

        foreach (Transform child in ScrollRect.content)
        {
            // The list follows the order of the content's children.
            _skinInfoHolderList.Add(child.GetComponent<CharacterSkinInfoHolder>()); 
        }

    }

    void Start()
    {
        Init();
    }

    #endregion

    private void Init()
    {
        // An overlay starts visible only where CharacterSkinManager reports that no further
        // scrolling is possible in that direction.
        NextButton.DeactiveButton.gameObject.SetActive(!CharacterSkinManager.Instance.CanScrollForward());
        PrevButton.DeactiveButton.gameObject.SetActive(!CharacterSkinManager.Instance.CanScrollBackward());

        // Shows the already active skin without waiting for a selection event.
        OnSkinSelected(CharacterSkinManager.Instance.ActiveCharacterSkin);
    }

    private void OnEnable()
    {
        CharacterSkinManager.OnNewSkinSelected += OnSkinSelected;
    }

    private void OnDisable()
    {
        CharacterSkinManager.OnNewSkinSelected -= OnSkinSelected;
    }


    public void InitSkins()
    {
        _skinInfoHolderList.ForEach((s) => 
        {
            s.CheckIfUnlocked();
        });
    }


    private void OnSkinSelected(CharacterSkinInfoHolder skinInfo)
    {
        for (int i = 0; i < _skinInfoHolderList.Count; i++)
        {
            // Holders are matched by skin name, so holders sharing a name would all be shown.
            if (string.Equals(_skinInfoHolderList[i].SkinName, skinInfo.SkinName))
            {
                _skinInfoHolderList[i].gameObject.SetActive(true);
            }
            else
            {
                _skinInfoHolderList[i].gameObject.SetActive(false);
            }
        }

        NotEnoughGoldText.text = "没有足够的黄金 ";

        // The label is shown for locked skins only.
        NotEnoughGoldText.gameObject.SetActive(!skinInfo.IsUnlocked);
    }

    #region PREV BUTTON
    public void OnPrevButtonPressed()
    {
        // On success both overlays are hidden; on failure only the prev overlay is shown. Starting
        // at the second skin, one press moves to the first and hides both overlays, and only the
        // next, failing press greys out prev.
        if (CharacterSkinManager.Instance.SelectPrevCharacter())
        {
            NextButton.DeactiveButton.gameObject.SetActive (false);
            PrevButton.DeactiveButton.gameObject.SetActive(false);
        }
        else
        {
            PrevButton.DeactiveButton.gameObject.SetActive(true);
        }
    }




    #endregion

    #region NEXT BUTTON

    public void OnNextButtonPressed()
    {
        // Mirrors the prev logic: the next overlay appears only after a press fails to move
        // forward.
        if (CharacterSkinManager.Instance.SelectNextCharacter())
        {
            PrevButton.DeactiveButton.gameObject.SetActive(false);
            NextButton.DeactiveButton.gameObject.SetActive(false);
        }
        else
        {
            NextButton.DeactiveButton.gameObject.SetActive(true);
        }
    }
    #endregion
}
