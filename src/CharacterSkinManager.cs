/*
 * A singleton that builds the skin list from the children of SkinContentParent, attaching each
 * child's price data from a JSON file. It tracks both the skin being browsed and the active skin
 * stored in PlayerPrefs. Awake must run the loads in order: prices before skins, and skins before
 * restoring the active skin. Browsing moves an index through the list; only unlocked skins become
 * active and are saved, but every move raises OnNewSkinSelected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterSkinManager : MonoBehaviour
{
    private const string ACTIVE_SKIN_KEY = "ActiveSkin";

    public string DefaultCharacterSkin;
    public string SelectedCharacterName { get; private set; }
    public List<CharacterSkinInfoHolder> SkinInfoHolderList { get; private set; }
    public CharacterSkinInfoHolder ActiveCharacterSkin { get; private set; }

    public Transform SkinContentParent;
    public TextAsset SkinsJSONFile;

    /// <summary>
    /// Browsing position in SkinInfoHolderList; it can point at a locked skin that differs from
    /// ActiveCharacterSkin.
    /// </summary>
    private int _selectedSkinIndex;
    private List<SkinPriceInfo> _skinPriceInfo;
    private static CharacterSkinManager _instance;
    public static CharacterSkinManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public static Action<CharacterSkinInfoHolder> OnNewSkinSelected;

    private void FireOnNewSkinSelected(CharacterSkinInfoHolder skinInfo)
    {
        if (OnNewSkinSelected != null)
        {
            OnNewSkinSelected(skinInfo);
        }
    }

    private void Awake()
    {
        _instance = this;
        LoadSkinPriceInfos();
        LoadSkins();
        LoadActiveSkin();
    }

    private void LoadSkinPriceInfos()
    {
        _skinPriceInfo = JSONSerializerDeserializer.DeserializeSkinInfo(SkinsJSONFile);
    }

    private void LoadSkins()
    {
        SkinInfoHolderList = new List<CharacterSkinInfoHolder>();

        foreach (Transform skinInfoTransform in SkinContentParent)
        {
            CharacterSkinInfoHolder infoHolder = skinInfoTransform.GetComponent<CharacterSkinInfoHolder>();
            // Matches price data to each child by SkinName, which the holder assigns in its own
            // Awake from its sprite name.
            SkinPriceInfo priceInfo = _skinPriceInfo.Find(i => string.Equals(i.SkinName, infoHolder.SkinName));
            infoHolder.Init( priceInfo );
            SkinInfoHolderList.Add(infoHolder);
        }
    }

    private void LoadActiveSkin()
    {
        SelectedCharacterName = PlayerPrefs.GetString(ACTIVE_SKIN_KEY, DefaultCharacterSkin);

        ActiveCharacterSkin = SkinInfoHolderList.Find(s => s.SkinName == SelectedCharacterName);

        // The saved name matches no child, so fall back to the default skin and overwrite the
        // stored value.
        if (ActiveCharacterSkin == null)
        {
            SelectedCharacterName = DefaultCharacterSkin;
            ActiveCharacterSkin = SkinInfoHolderList.Find(s => s.SkinName == DefaultCharacterSkin);
            _selectedSkinIndex = SkinInfoHolderList.IndexOf(ActiveCharacterSkin);

            SaveActiveSkin();
        }
        else
        {
            _selectedSkinIndex = SkinInfoHolderList.IndexOf(ActiveCharacterSkin);
        }
    }

    private void SaveActiveSkin()
    {
        PlayerPrefs.SetString(ACTIVE_SKIN_KEY, SelectedCharacterName);
        PlayerPrefs.Save();
    }

    private void ChangeSelectedSkin()
    {
        // SelectedCharacterName follows the browsed skin even when it is locked, while
        // ActiveCharacterSkin and the saved value stay on the last unlocked one.
        SelectedCharacterName = SkinInfoHolderList[_selectedSkinIndex].SkinName;
        if ( SkinInfoHolderList[_selectedSkinIndex].IsUnlocked )
        {
            ActiveCharacterSkin = SkinInfoHolderList[_selectedSkinIndex];
            SaveActiveSkin();
        }
        FireOnNewSkinSelected(SkinInfoHolderList[_selectedSkinIndex]);
    }

    public bool SelectPrevCharacter()
    {
        if (CanScrollBackward())
        {
            _selectedSkinIndex--;
            ChangeSelectedSkin();
            // Returns false both when no move was made and when the move reached the first skin;
            // for example, from index 1 it moves to 0 and returns false.
            return CanScrollBackward();
        }

        return false;
    }

    public bool SelectNextCharacter()
    {
        if (CanScrollForward())
        {
            _selectedSkinIndex++;
            ChangeSelectedSkin();
            return CanScrollForward();
        }

        return false;
    }

    public bool CanScrollForward()
    {
        if (_selectedSkinIndex == SkinInfoHolderList.Count - 1)
        {
            return false;
        }
        return true;
    }


    public bool CanScrollBackward()
    {
        if (_selectedSkinIndex == 0)
        {
            return false;
        }
        return true;
    }

}
