// Stand-in for EasyMotion2D, the 2D sprite animation plug-in, which can't be had here:
// only the members that the project calls.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public List<Sprite> _attachSprites = new List<Sprite>();

        public Sprite GetAttachSprite(int index)
        {
            return index < _attachSprites.Count ? _attachSprites[index] : null;
        }
    }

    public class SpriteAnimation : Component
    {
        public SpriteAnimationClip[] _clips = new SpriteAnimationClip[0];
    }

    public static class SpriteAnimationUtility
    {
        public static SpriteAnimationClip[] GetAnimationClips(SpriteAnimation anim)
        {
            return anim._clips;
        }
    }

    public class SpriteAnimationClip
    {
        public SpriteAnimationComponent[] subComponents;
    }

    public class SpriteAnimationComponent
    {
        public string name;
        public SpriteAnimationKeyFrame[] keyFrames;
    }

    public class SpriteAnimationKeyFrame
    {
        public Sprite _sprite;

        public void SetSprite(Sprite sprite)
        {
            _sprite = sprite;
        }
    }
}
