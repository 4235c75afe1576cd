/*
 * Tests of the sprite toolkit classes, built directly on bare game objects instead of the game
 * scene: depth sorting by height within the camera view, the row and column layout sizer, and UI
 * animators that keep playing while game time is nearly stopped. The helpers build each object
 * with a known size, so the expected numbers can be worked out by hand.
 */
using UnityEngine;
using Xunit;

public class SpriteTests : GameTest
{
    [Fact]
    public void ZOrderFollowsHeightInView()
    {
        LoadScene();
        var view = Camera.main.GetComponent<CameraFrustum>().CameraBounds;
        var bottom = Sprite(view.min.y);
        var top = Sprite(view.max.y);
        var fixedZ = Sprite(view.min.y);
        fixedZ.IsFixedZ = true;
        fixedZ.TargetZ = 0.5f;
        Frames(1);
        // A sprite whose bottom edge is at the bottom of the view gets z 0.09, and one whose
        // bottom edge is at the top gets z 0. The sprite with IsFixedZ set keeps TargetZ.
        Assert.Equal(0.09, bottom.transform.position.z, 0.002);
        Assert.Equal(0.0, top.transform.position.z, 0.002);
        Assert.Equal(0.5f, fixedZ.transform.position.z);
    }

    [Fact]
    public void SizerLaysOutRowAndColumn()
    {
        var row = Sizer(true, 2f, new Vector2(5f, 1f), Item(fixedSize: true), Item(fill: 50f), Item(), Item(proportion: 3f));
        row.SetBounds(Vector3.zero, new Vector3(100f, 20f));
        // 84 after margins and gaps: fixed 10, then 42, the other 32 split 1:3
        AssertLayout(row, new Vector2(100f, 20f), 5, 1, 15, 19, 17, 1, 59, 19, 61, 1, 69, 19, 71, 1, 95, 19);

        var column = Sizer(false, 0f, new Vector2(0f, 2f), Item(fixedSize: true), Item(fill: 25f), Item(fill: 20f), Item(), Item(proportion: 2f));
        // With expand off, each item keeps its own width of 10 at x 1 to 11 instead of stretching
        // across the 20.
        column.expand = false;
        column.SetBounds(Vector3.zero, new Vector3(20f, 64f));
        // 60 from the top: fixed 6, 25% is 15, 20% of the 75% left is 9, the other 30 split 1:2
        AssertLayout(column, new Vector2(20f, 64f), 1, 56, 11, 62, 1, 41, 11, 56, 1, 32, 11, 41, 1, 22, 11, 32, 1, 2, 11, 22);
    }

    [Fact]
    public void UIAnimatorPlaysWhileFrozen()
    {
        var ui = Animator<tk2dUISpriteAnimator>();
        var plain = Animator<tk2dSpriteAnimator>();
        // At this scale, 30 frames add almost no game time. The UI animator still advances half a
        // second, one sixtieth per frame, while the plain animator stays near zero; the 2 second
        // clip is long enough not to wrap.
        Time.timeScale = 0.00001f;
        Frames(30);
        Assert.Equal(0.5f, ui.ClipTimeSeconds, 3);
        Assert.True(plain.ClipTimeSeconds < 0.0001f);
    }

    private static ZOrderSorter Sprite(float bottomY)
    {
        var sprite = new GameObject("Sprite");
        // Centering a sprite of size 1 at bottomY + 0.5 puts its bottom edge exactly on bottomY,
        // which is the height that decides its z.
        sprite.transform.position = new Vector3(0f, bottomY + 0.5f, 1f);
        sprite.AddComponent<Renderer>().size = new Vector3(1f, 1f);
        return sprite.AddComponent<ZOrderSorter>();
    }

    private static T Animator<T>() where T : tk2dSpriteAnimator
    {
        var animator = new GameObject("Animator").AddComponent<T>();
        animator.Clips.Add(new tk2dSpriteAnimationClip { name = "Spin", length = 2f, loop = true });
        animator.Play();
        return animator;
    }

    private static tk2dUILayoutContainerSizer Sizer(bool horizontal, float spacing, Vector2 margin, params tk2dUILayoutItem[] items)
    {
        var sizer = new GameObject("Sizer").AddComponent<tk2dUILayoutContainerSizer>();
        sizer.horizontal = horizontal;
        sizer.spacing = spacing;
        sizer.margin = margin;
        sizer.layoutItems.AddRange(items);
        return sizer;
    }

    private static tk2dUILayoutItem Item(bool fixedSize = false, float fill = 0f, float proportion = 1f)
    {
        var item = new GameObject("Item");
        var layout = item.AddComponent<tk2dUILayout>();
        layout.bMin = new Vector3(1f, 0f);
        // Every item starts 10 wide and 6 high, which is the size a fixed item keeps in the
        // layouts above.
        layout.bMax = new Vector3(11f, 6f);
        return new tk2dUILayoutItem { fixedSize = fixedSize, fillPercentage = fill, sizeProportion = proportion, layout = layout, gameObj = item };
    }

    // bounds: min x, min y, max x, max y of each item in turn
    private static void AssertLayout(tk2dUILayoutContainerSizer sizer, Vector2 innerSize, params float[] bounds)
    {
        for (int i = 0; i < sizer.layoutItems.Count; i++)
        {
            var layout = sizer.layoutItems[i].layout;
            Assert.Equal(bounds[4 * i], layout.bMin.x, 3);
            Assert.Equal(bounds[4 * i + 1], layout.bMin.y, 3);
            Assert.Equal(bounds[4 * i + 2], layout.bMax.x, 3);
            Assert.Equal(bounds[4 * i + 3], layout.bMax.y, 3);
        }
        // The inner size is the full size given to SetBounds, margins included.
        Assert.Equal(innerSize.x, sizer.innerSize.x, 3);
        Assert.Equal(innerSize.y, sizer.innerSize.y, 3);
    }
}
