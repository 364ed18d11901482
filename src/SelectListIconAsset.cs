/*
 * Holds two inspector-editable sprite assets, one for the radio icon and one for the checkbox
 * icon, and writes each into the list's TwoSprite icon when it is applied. The constructor rejects
 * a null target or icon and exposes the icon's own OnSpriteChanged. It then calls AllocSprite,
 * which binds both apply callbacks to the target object.
 */
using System;

namespace SelectListControl
{
    using Inspector.UI;
    using NAssetsDatabase;
    using Newtonsoft.Json;
    using OwnBuilt.UI;
    using UnityEngine;

    [Serializable]
    public class SelectListIconAsset
    {
        readonly GameObject _target;
        [JsonIgnore]
        public SpriteChanged OnSpriteChanged { get; private set; }
        readonly AssetSprite _assetRadio = new AssetSprite();
        readonly AssetSprite _assetCheckbox = new AssetSprite();
        readonly TwoSprite _icon;

        public SelectListIconAsset(GameObject target, TwoSprite icon)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            if (icon == null)
            {
                throw new ArgumentNullException("icon");
            }

            _target = target;
            _icon = icon;
            OnSpriteChanged = icon.OnSpriteChanged;

            AllocSprite();
        }

        void AllocSprite()
        {
            // An applied radio asset goes to SpriteOne and an applied checkbox asset to SpriteTwo;
            // the property setters on TwoSprite do the rest.
            _assetRadio.SetApplyCallback(_target, () =>
            {
                if(_icon != null) _icon.SpriteOne = _assetRadio.Sprite;
            });

            _assetCheckbox.SetApplyCallback(_target, () =>
            {
                if(_icon != null) _icon.SpriteTwo = _assetCheckbox.Sprite;
            });
        }

        [InspectorLabel("单选图标")]
        public AssetSprite AssetRadio
        {
            get { return _assetRadio; }
        }

        [InspectorLabel("多选图标")]
        public AssetSprite AssetCheckbox
        {
            get { return _assetCheckbox; }
        }
    }
}
