/*
 * Forwards the template toggle's editing events into the SelectList's TemplateItem. Init must be
 * called first: it stores the list, builds the icon asset from the list's SelectIcon, resolves the
 * font manager, and subscribes to the toggle's background sprite, state sprite and text colour
 * events. Each handler then writes one setting on TemplateItem, which is read from the list on
 * every call.
 */
using System;
using UICommon.Fonts;
using UnityToggle;

namespace SelectListControl
{
    using Autofac;
    using OwnBuilt.UI;
    using Common._3dpControl;
    using UnityEngine;
    using Newtonsoft.Json;

    [Serializable]
    public class SelectListItemTemplateControl : Control
    {
        private SelectList _selectList;
        private IFontManager _fontManager;
        public UnityToggle.UnityToggle Toggle { get; set; }
        public SelectListIconAsset ItemIconAsset { get; set; }
        [JsonIgnore]
        public SelectItem TemplateItem { get { return _selectList.TemplateItem; } }

        public void Init(SelectList selectList)
        {
            _selectList = selectList;
            ItemIconAsset = new SelectListIconAsset(gameObject, selectList.SelectIcon);
            _fontManager = DependencyInjection.Container.Resolve<IFontManager>();

            Toggle = GetComponent<UnityToggle.UnityToggle>();
            // The normal-state sprite arrives through the background image's load callback, which
            // is why OnSpriteChanged has no Normal case.
            Toggle.BackgroundImageControl.OnSpritefinishLoad = OnNormalChanged;
            Toggle.ControlSelectable.OnSpriteValueChanged.AddListener(OnSpriteChanged);
            Toggle.TextSelectableColor.OnColorChangeEvent.AddListener(OnColorChanged);
        }

        public void SetFont(string fontName)
        {
            // An empty or null name changes nothing.
            if (string.IsNullOrEmpty(fontName)) return;

            var font = _fontManager.GetFont(fontName);
            // Unity's bool conversion is false for a null or destroyed font, so an unknown name
            // leaves the current font in place.
            if (font) _selectList.TemplateItem.Font = font;
        }

        public void OnSizeChanged(Vector2 size)
        {
            _selectList.TemplateItem.Size = size;
        }

        public void OnIconSizeChanged(Vector2 size)
        {
            _selectList.TemplateItem.IconSize = size;
        }

        public void OnNormalChanged(Sprite sprite)
        {
            _selectList.TemplateItem.NormalSprite = sprite;
        }

        public void OnSpriteChanged(Sprite sprite, TranstionStaus status)
        {
            switch (status)
            {
                case TranstionStaus.Highlighted:
                    _selectList.TemplateItem.HighlightedSprite = sprite;
                    break;
                case TranstionStaus.Pressed:
                    _selectList.TemplateItem.PressedSprite = sprite;
                    break;
                case TranstionStaus.Disabled:
                    _selectList.TemplateItem.DisabledSprite = sprite;
                    break;
            }
        }

        /// <summary>
        /// Colours are passed on through TemplateItem's callbacks instead of properties; the
        /// null-conditional call skips any callback that is unset.
        /// </summary>
        private void OnColorChanged(Color color, TranstionStaus status)
        {
            switch (status)
            {
                case TranstionStaus.Normal:
                    _selectList.TemplateItem.OnNormalColorChanged?.Invoke(color);
                    break;
                case TranstionStaus.Highlighted:
                    _selectList.TemplateItem.OnHighlightedColorChanged?.Invoke(color);
                    break;
                case TranstionStaus.Pressed:
                    _selectList.TemplateItem.OnPressedColorChanged?.Invoke(color);
                    break;
                case TranstionStaus.Disabled:
                    _selectList.TemplateItem.OnDisabledColorChanged?.Invoke(color);
                    break;
            }
        }

        /// <summary>
        /// Follows the same rules as SetFont, so empty and unknown names are ignored.
        /// </summary>
        public void OnFontChanged(string fontName)
        {
            SetFont(fontName);
        }

        public void OnFontStyleChanged(int fontStyle)
        {
            // The int is cast to FontStyle without a range check.
            _selectList.TemplateItem.FontStyle = (FontStyle)fontStyle;
        }

        public void OnFontSizeChanged(int fontSize)
        {
            _selectList.TemplateItem.FontSize = fontSize;
        }
    }
}
