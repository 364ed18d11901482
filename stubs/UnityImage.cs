// Stand-in for the designer's image control: a Control holding a sprite, its factory and its skin.
using System;
using Autofac;
using Common._3dpControl;
using Newtonsoft.Json;
using UICommon._3dpControl;
using UnityEngine;

namespace UnityImage
{
    public class UnityImage : Control
    {
        Sprite _sprite;

        [JsonIgnore]
        public Action<Sprite> OnSpritefinishLoad { get; set; }

        public Sprite Sprite
        {
            get { return _sprite; }
            set
            {
                _sprite = value;
                OnSpritefinishLoad?.Invoke(value);
            }
        }
    }

    [Register(typeof(IControlFactory), nameof(UnityImage))]
    public class UnityImageFactory : IControlFactory
    {
        public IControl Create()
        {
            return Mount(new GameObject(nameof(UnityImage)));
        }

        public IControl Mount(GameObject controlTemplate)
        {
            return controlTemplate.AddComponent<UnityImage>();
        }
    }

    public class UnityImageSkinSuite : SkinSuiteBase
    {
        public string AssetName { get; set; }

        protected override void OnApply(GameObject target)
        {
            target.GetComponent<UnityImage>().Sprite = new Sprite { name = AssetName };
        }
    }
}
