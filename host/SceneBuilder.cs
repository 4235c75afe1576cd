// The start's part of the engine: builds the one scene, as the engine would from the scene file.
// Art is blank: sprites are names, clips are names and lengths.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds no state: each Build call makes a whole new set of objects, creating the managers, camera,
/// UI, skin manager, character, sound, ground and enemies in that order, because some steps need
/// objects made by earlier ones.
/// </summary>
public static class SceneBuilder
{
    #region Scene numbers

    public const string SCENE_NAME = "Game";
    public const string DEFAULT_SKIN = "Ninja";
    public const float CAMERA_START_Y = 3f;
    public const float CAMERA_SIZE = 5f;
    /// <summary>
    /// This is 9/16, a portrait view: with CAMERA_SIZE 5 the camera sees 10 units high and 5.625
    /// units wide.
    /// </summary>
    public const float CAMERA_ASPECT = 0.5625f;
    public const float FOLLOW_Y_OFFSET = 3f;
    public const float CAMERA_MAX_SPEED = 20f;
    public const float CAMERA_DAMP_TIME = 0.2f;
    public const float FOLLOW_OFFSET_CHANGE_SPEED = 30f;
    /// <summary>
    /// The limit placeholders sit this far above and below the camera's start, at y 3 + 9 = 12 and
    /// 3 - 9 = -6.
    /// </summary>
    public const float LIMIT_OFFSET_Y = 9f;
    public const float RUN_SPEED = 3f;
    public const float MAX_RUN_SPEED = 8f;
    public const float GROUND_WIDTH = 6f;
    public const float GROUND_HEIGHT = 2f;
    public const float CHARACTER_SIZE = 1f;
    public const int SLASH_ANIMATORS = 2;
    /// <summary>
    /// These inactive ground pieces are made in addition to FirstGround, so 13 pieces exist in all.
    /// </summary>
    public const int GROUND_POOL = 12;
    public const int ENEMY_POOL = 6;
    public const float SPAWN_INTERVAL = 1f;
    public const float CONTACT_DISTANCE = 0.5f;
    public const float ATTACK_DISTANCE = 1.5f;
    /// <summary>
    /// Every clip built by Clip gets this length, whether it loops or not.
    /// </summary>
    public const float CLIP_LENGTH = 0.5f;

    #endregion

    public static void Register()
    {
        // Build is handed over as a delegate and doesn't run here.
        SceneManager.RegisterScene(SCENE_NAME, Build);
    }

    public static void Build()
    {
        // The file is read from the Resources folder beside the program, not from the working
        // folder, and a missing file throws here and stops the build. The same TextAsset later
        // goes to CharacterSkinManager, so the menu, the clips and the skin manager all work from
        // one read of the file.
        var skinsFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Skins.json")));
        // The skin names drive both the menu images and the character's run and KO clips, in the
        // order the JSON lists them.
        var skinNames = JSONSerializerDeserializer.DeserializeSkinInfo(skinsFile).ConvertAll(s => s.SkinName);

        // A plain parent for the manager scripts, with only its Transform.
        var managers = new GameObject("Managers").transform;
        Add<MMSceneManager>("MMSceneManager", managers);
        Add<GameManager>("GameManager", managers);
        Add<ScoreManager>("ScoreManager", managers);
        Add<TutorialManager>("TutorialManager", managers);
        Add<CoinManager>("CoinManager", managers);
        Add<ComboManager>("ComboManager", managers);

        // The camera has no parent and sits at (0, 3); the follow script and the limit
        // placeholders below hang on this same object.
        var camera = Add<Camera>("Camera", null, 0f, CAMERA_START_Y);
        camera.orthographicSize = CAMERA_SIZE;
        camera.aspect = CAMERA_ASPECT;
        var follow = camera.gameObject.AddComponent<CameraFollow>();
        follow.Camera = camera;
        follow.MaxCameraSpeed = CAMERA_MAX_SPEED;
        follow.DefaultFollowYOffset = FOLLOW_Y_OFFSET;
        follow.FollowOffsetChangeSpeed = FOLLOW_OFFSET_CHANGE_SPEED;
        follow.DampTime = CAMERA_DAMP_TIME;
        camera.gameObject.AddComponent<CameraFrustum>();
        // These placeholders are children of the camera, so they travel with it. They are created
        // at world y 12 and -6, and GroundManager and EnemyManager share them.
        var upperLimit = Add<Transform>("UpperLimitPH", camera.transform, 0f, CAMERA_START_Y + LIMIT_OFFSET_Y);
        var bottomLimit = Add<Transform>("BottomLimitPH", camera.transform, 0f, CAMERA_START_Y - LIMIT_OFFSET_Y);

        var ui = Add<GeneralWindowController>("UI", null);
        // The main menu must exist before the skin manager, which takes the content transform of
        // its list as SkinContentParent.
        var mainMenu = BuildMainMenu(ui.transform, skinNames);
        // The windows come after the main menu, so under UI the order is MainMenuUI, InGameUI,
        // GameOverUI, HowToPlayUI, LoadingUI, PauseUI.
        BuildWindows(ui.transform);

        var skinManager = Add<CharacterSkinManager>("CharacterSkinManager", managers);
        skinManager.SkinsJSONFile = skinsFile;
        skinManager.DefaultCharacterSkin = DEFAULT_SKIN;
        skinManager.SkinContentParent = mainMenu.CharacterSelection.ScrollRect.content;

        // The character is built before SoundManager because its WalkSound goes into SoundEffects.
        var character = BuildCharacter(skinNames);

        // SoundManager's Awake loops over SoundEffects and sets Music.mute, so both fields must be
        // filled before that Awake runs.
        var sound = Add<SoundManager>("SoundManager", managers);
        sound.Music = sound.gameObject.AddComponent<AudioSource>();
        // The click source sits on a child object, while the music plays from the manager's own
        // object.
        sound.ButtonClickSound = Add<AudioSource>("ButtonClickSound", sound.transform);
        // Only these two sources follow the sound mute; Music is muted separately.
        sound.SoundEffects = new List<AudioSource> { character.MovementController.WalkSound, sound.ButtonClickSound };

        var ground = Add<GroundManager>("GroundManager", null);
        ground.UpperLimitPH = upperLimit;
        ground.BottomLimitPH = bottomLimit;
        // FirstGround is the only ground active at the start, centred at y -2.
        ground.FirstGround = GroundPiece(ground.transform, "FirstGround");
        for (int i = 0; i < GROUND_POOL; i++)
        {
            // These pieces are created inactive, so they stay hidden until other code turns them
            // on.
            GroundPiece(ground.transform, "Ground").SetActive(false);
        }

        var enemies = Add<EnemyManager>("EnemyManager", null);
        enemies.SpawnInterval = SPAWN_INTERVAL;
        enemies.UpperLimitPH = upperLimit;
        enemies.BottomLimitPH = bottomLimit;
        for (int i = 0; i < ENEMY_POOL; i++)
        {
            var enemy = Add<EnemyBase>("Enemy", enemies.transform);
            enemy.ContactDistance = CONTACT_DISTANCE;
            // Every pooled enemy starts inactive. ContactDistance is set first, so it is in place
            // whenever one is turned on.
            enemy.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Add&lt;GroundPiece&gt; names the component type, not this method. The method returns the
    /// GameObject so callers can switch it off. A piece is centred at (0, -2) with a 6 by 2
    /// renderer, so its bounds run from x -3 to 3 and from y -3 to -1.
    /// </summary>
    private static GameObject GroundPiece(Transform parent, string name)
    {
        var piece = Add<GroundPiece>(name, parent, 0f, -GROUND_HEIGHT);
        piece.gameObject.AddComponent<Renderer>().size = new Vector3(GROUND_WIDTH, GROUND_HEIGHT, 0f);
        return piece.gameObject;
    }

    private static MainMenuUI BuildMainMenu(Transform ui, List<string> skinNames)
    {
        // All menu parts are children of this object, which is itself under UI.
        var menu = Add<MainMenuUI>("MainMenuUI", ui);
        menu.HighestScoreLabel = Add<Text>("HighestScoreLabel", menu.transform);
        menu.LastScoreLabel = Add<Text>("LastScoreLabel", menu.transform);
        menu.PlayButton = Add<Button_MainMenu_Play>("PlayButton", menu.transform);
        menu.HowToPlayButton = Add<Button_HowToPlay_Open>("HowToPlayButton", menu.transform);
        menu.SFXController = SfxToggle(menu.transform);
        menu.MusicController = MusicToggle(menu.transform);

        var selection = Add<UICharacterSelection>("CharacterSelection", menu.transform);
        selection.ScrollRect = Add<ScrollRect>("ScrollRect", selection.transform);
        selection.ScrollRect.content = Add<Transform>("Content", selection.ScrollRect.transform);
        // One image per skin goes under the scroll content, named after the skin, with a sprite
        // that carries only that name. Duplicate names in the JSON give duplicate entries.
        foreach (var skinName in skinNames)
        {
            var image = Add<Image>(skinName, selection.ScrollRect.content);
            image.sprite = new Sprite { name = skinName };
            image.gameObject.AddComponent<CharacterSkinInfoHolder>();
        }
        selection.NotEnoughGoldText = Add<Text>("NotEnoughGoldText", selection.transform);
        selection.PrevButton = Add<Button_SelectPrevCharacter>("PrevButton", selection.transform);
        // Each arrow holds its own DeactiveButton image as a child.
        selection.PrevButton.DeactiveButton = Add<Image>("DeactiveButton", selection.PrevButton.transform);
        selection.NextButton = Add<Button_SelectNextCharacter>("NextButton", selection.transform);
        selection.NextButton.DeactiveButton = Add<Image>("DeactiveButton", selection.NextButton.transform);
        menu.CharacterSelection = selection;
        return menu;
    }

    private static void BuildWindows(Transform ui)
    {
        var inGame = Add<InGameUI>("InGameUI", ui);
        inGame.ScoreText = Add<Text>("ScoreText", inGame.transform);
        inGame.PauseButton = Add<Button_InGame_Pause>("PauseButton", inGame.transform);

        var gameOver = Add<GameOverUI>("GameOverUI", ui);
        gameOver.ScoreText = Add<Text>("ScoreText", gameOver.transform);
        gameOver.RestartButton = Add<Button_GameOver_Restart>("RestartButton", gameOver.transform);

        var howToPlay = Add<HowToPlayUI>("HowToPlayUI", ui);
        howToPlay.CloseButton = Add<Button_HowToPlay_Close>("CloseButton", howToPlay.transform);

        Add<LoadingUI>("LoadingUI", ui);

        var pause = Add<PauseUI>("PauseUI", ui);
        pause.BackButton = Add<Button_Pause_Back>("BackButton", pause.transform);
        pause.HomeButton = Add<Button_Pause_Home>("HomeButton", pause.transform);
        // The same HowToPlayUI window serves both this button and the main menu's.
        pause.HowToPlayButton = Add<Button_HowToPlay_Open>("HowToPlayButton", pause.transform);
        pause.SFXController = SfxToggle(pause.transform);
        pause.MusicController = MusicToggle(pause.transform);
    }

    /// <summary>
    /// This is called once for the main menu and once for the pause window, so each gets its own
    /// controller and images.
    /// </summary>
    private static UISFXController SfxToggle(Transform parent)
    {
        var controller = Add<UISFXController>("SFXController", parent);
        controller.SfxButton = Add<Button_SFX>("SfxButton", controller.transform);
        controller.DeactiveImage = Add<Image>("DeactiveImage", controller.transform);
        controller.ActiveImage = Add<Image>("ActiveImage", controller.transform);
        return controller;
    }

    private static UIMusicController MusicToggle(Transform parent)
    {
        var controller = Add<UIMusicController>("MusicController", parent);
        controller.MusicButton = Add<Button_Music>("MusicButton", controller.transform);
        controller.DeactiveImage = Add<Image>("DeactiveImage", controller.transform);
        controller.ActiveImage = Add<Image>("ActiveImage", controller.transform);
        return controller;
    }

    private static CharacterMain BuildCharacter(List<string> skinNames)
    {
        // Every character script, the renderer, the body and the walk sound share this one object;
        // only the slash and explode animators are children.
        var character = Add<CharacterMain>("Character", null);
        var gameObject = character.gameObject;
        // A 1 by 1 box centred on the character.
        gameObject.AddComponent<Renderer>().size = new Vector3(CHARACTER_SIZE, CHARACTER_SIZE, 0f);

        character.MovementController = gameObject.AddComponent<CharacterMovement>();
        character.MovementController.Rigidbody = gameObject.AddComponent<Rigidbody>();
        character.MovementController.WalkSound = gameObject.AddComponent<AudioSource>();
        character.MovementController.InitRunSpeed = RUN_SPEED;
        character.MovementController.MaxSpeed = MAX_RUN_SPEED;
        character.BattleController = gameObject.AddComponent<CharacterBattle>();
        character.BattleController.AttackDistance = ATTACK_DISTANCE;
        character.InputController = gameObject.AddComponent<CharacterInput>();
        character.ChainController = gameObject.AddComponent<CharacterChainController>();

        var animator = gameObject.AddComponent<CharacterAnimator>();
        animator.MainAnimator = gameObject.AddComponent<tk2dSpriteAnimator>();
        // Each skin gets two clips, so "Ninja" gives a looping "Ninja_Run" and a one-shot
        // "Ninja_KO". With n skins, plus Appear and Disappear, the main animator holds 2n + 2
        // clips.
        foreach (var skinName in skinNames)
        {
            animator.MainAnimator.Clips.Add(Clip(skinName + "_Run", true));
            animator.MainAnimator.Clips.Add(Clip(skinName + "_KO", false));
        }
        animator.MainAnimator.Clips.Add(Clip("Character_Appear", false));
        animator.MainAnimator.Clips.Add(Clip("Character_Disappear", false));
        animator.SlashAnimatorList = new List<tk2dSpriteAnimator>();
        for (int i = 0; i < SLASH_ANIMATORS; i++)
        {
            // The list starts empty, so index i is the animator just added; each Slash object gets
            // its own Slash clip.
            animator.SlashAnimatorList.Add(Add<tk2dSpriteAnimator>("Slash" + i, character.transform));
            animator.SlashAnimatorList[i].Clips.Add(Clip("Slash", false));
        }
        animator.ExplodeAnimator = Add<tk2dSpriteAnimator>("Explode", character.transform);
        animator.ExplodeAnimator.Clips.Add(Clip("Explode", false));
        character.Animator = animator;

        gameObject.AddComponent<ZOrderSorter>();
        return character;
    }

    private static tk2dSpriteAnimationClip Clip(string name, bool loop)
    {
        return new tk2dSpriteAnimationClip { name = name, length = CLIP_LENGTH, loop = loop };
    }

    /// <summary>
    /// A new object named after its field, under parent, with a T (the object's own transform for
    /// Transform).
    /// </summary>
    private static T Add<T>(string name, Transform parent, float x = 0f, float y = 0f) where T : Component
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.transform.position = new Vector3(x, y, 0f);
        // Every GameObject already has its Transform, so for T = Transform that one is returned
        // and nothing is added. The cast through Component lets the compiler turn a Transform into
        // T. x and y are world coordinates, and z is always 0.
        return typeof(T) == typeof(Transform) ? (T)(Component)gameObject.transform : gameObject.AddComponent<T>();
    }
}
