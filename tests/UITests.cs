/*
 * Checks Define's UI helpers: click and press listeners, creating a panel from a resource
 * registered by path, and scaling camera size and field of view to the screen height. It also
 * covers drawing part of a texture, greying disabled buttons and swapping the sprite on named
 * bones of a sprite animation. Each test builds its own objects and registers any resource the
 * helper loads.
 */
using EasyMotion2D;
using UnityEngine;
using Xunit;

namespace GameDefine.Tests
{
    public class UITests
    {
        [Fact]
        public void UIHelpers()
        {
            Define define = Define.Instance;
            GameObject button = new GameObject("button");
            GameObject clicked = null;
            bool pressed = false;
            define.AddClickEventListener(button, go => clicked = go);
            define.AddPressEventListener(button, (go, state) => pressed = state);
            // The click lock is zeroed so a fade left over from another test can't swallow this
            // click.
            UIEventListener._OnClickEnabledTime = 0.0f;
            UIEventListener.Get(button).OnClick();
            UIEventListener.Get(button).OnPress(true);
            Assert.Same(button, clicked);
            Assert.True(pressed);

            GameObject prefab = new GameObject("Popup");
            prefab.AddComponent<UIPanel>();
            prefab.SetActive(false);
            Resources.Register("UI/Popup", prefab);
            GameObject root = new GameObject("root");
            // The prefab is inactive. The panel returned is a new copy, parented to root, switched
            // on and given the requested scale.
            UIPanel panel = define.CreateUIPanel(root.transform, "UI/Popup", new Vector3(1, 2, 3), new Vector3(2, 2, 2));
            Assert.NotSame(prefab.GetComponent<UIPanel>(), panel);
            Assert.Same(root.transform, panel.gameObject.transform.parent);
            Assert.True(panel.gameObject.activeSelf);
            Assert.Equal(2.0f, panel.gameObject.transform.localScale.x);

            Camera ui = new GameObject("ui").AddComponent<Camera>();
            Camera back = new GameObject("back").AddComponent<Camera>();
            back.gameObject.layer = LayerMask.NameToLayer("GUI3DBack");
            Screen.height = 2160;
            // At height 2160 the orthographic size becomes 2 / (1067 / 640), about 1.2, and the
            // GUI3DBack camera's field of view becomes 60 times that. The null entry is skipped,
            // and the height then goes back to 1920.
            define.SubmitScreenRatio(new[] { ui, back, null });
            Screen.height = 1920;
            float ratio = 2.0f / (1067.0f / 640.0f);
            Assert.Equal(ratio, ui.orthographicSize, 4);
            Assert.Equal(60.0f * ratio, back.fieldOfView, 3);

            // The expected texture coords are pixel values over the texture size: 64 / 256 = 0.25
            // for x and width, and 32 / 128 = 0.25 for height. The y value of 0.5 equals 1 − (32 +
            // 32) / 128.
            define.DrawTextureWithTexCoords(new Texture2D(256, 128, TextureFormat.RGBA32, false), 10, 20, 64, 32, 64, 32, 64, 32);
            Assert.Equal((10.0f, 64.0f), (GUI._lastPosition.x, GUI._lastPosition.width));
            Assert.Equal((0.25f, 0.5f, 0.25f, 0.25f), (GUI._lastTexCoords.x, GUI._lastTexCoords.y, GUI._lastTexCoords.width, GUI._lastTexCoords.height));
        }

        [Fact]
        public void ScreenRatioIsLeftAloneOnAWideScreen()
        {
            Camera ui = new GameObject("ui").AddComponent<Camera>();
            Screen.height = 1200;
            // At height 1200 the size stays at the camera's 5.
            Define.Instance.SubmitScreenRatio(new[] { ui });
            Screen.height = 1920;

            Assert.Equal(5.0f, ui.orthographicSize);
        }

        [Fact]
        public void DisabledButtonsGreyAllButExceptionsAndStopColliding()
        {
            GameObject button = new GameObject("button");
            BoxCollider collider = button.AddComponent<BoxCollider>();
            UISprite face = button.AddComponent<UISprite>();
            GameObject icon = new GameObject("icon");
            icon.transform.parent = button.transform;
            UITexture picture = icon.AddComponent<UITexture>();
            GameObject badge = new GameObject("badge");
            badge.tag = "Exception";
            badge.transform.parent = button.transform;
            UISprite badgeSprite = badge.AddComponent<UISprite>();

            // Sprites and textures on the button and its children turn grey, except those tagged
            // Exception, and the collider is switched off. Enabling turns them white and the
            // collider back on. On an inactive button, disabling leaves the collider on.
            Define.Instance.UpdateButtonEnable(button, false);
            Assert.Equal(Color.gray, face.color);
            Assert.Equal(Color.gray, picture.color);
            Assert.Equal(Color.white, badgeSprite.color);
            Assert.False(collider.enabled);

            Define.Instance.SetButtonEnable(button, true);
            Assert.Equal(Color.white, face.color);
            Assert.True(collider.enabled);

            button.SetActive(false);
            Define.Instance.UpdateButtonEnable(button, false);
            Assert.True(collider.enabled);
        }

        private static SpriteAnimationComponent Bone(string name)
        {
            // Two empty key frames per bone let the test see that every frame is changed.
            return new SpriteAnimationComponent { name = name, keyFrames = new[] { new SpriteAnimationKeyFrame(), new SpriteAnimationKeyFrame() } };
        }

        [Fact]
        public void SpriteSwapChangesEveryKeyFrameOfTheNamedBoneOnly()
        {
            Sprite sword = new Sprite { name = "sword2" };
            GameObject prefab = new GameObject("Sword2");
            prefab.AddComponent<EasyMotion2D.SpriteRenderer>()._attachSprites.Add(sword);
            Resources.Register("Sprites/Sword2", prefab);
            SpriteAnimationComponent arm = Bone("arm"), weapon = Bone("weapon"), weaponInRun = Bone("weapon");
            SpriteAnimation anim = new GameObject("hero").AddComponent<SpriteAnimation>();
            anim._clips = new[]
            {
                new SpriteAnimationClip { subComponents = new[] { arm, weapon } },
                new SpriteAnimationClip { subComponents = new[] { weaponInRun } },
            };

            // A path with no registered resource leaves the weapon frames without a sprite.
            Define.Instance.ChangeSpriteEasy2d(anim, "weapon", "Sprites/None");
            Assert.Null(weapon.keyFrames[0]._sprite);

            // Every bone named weapon, in either clip, gets the sprite from the prefab's renderer
            // on each key frame, while the arm gets none.
            Define.Instance.ChangeSpriteEasy2d(anim, "weapon", "Sprites/Sword2");
            Assert.All(new[] { weapon, weaponInRun }, bone => Assert.All(bone.keyFrames, frame => Assert.Same(sword, frame._sprite)));
            Assert.All(arm.keyFrames, frame => Assert.Null(frame._sprite));
        }
    }
}
