using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using NAssetsDatabase;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OwnBuilt.UI;
using SelectListControl;
using UICommon._3dpControl;
using UICommon.Fonts;
using UnityEngine;
using UnityToggle;
using Xunit;

namespace Tests
{
    public class SelectListControlTests
    {
        readonly IControlInfo _info;

        public SelectListControlTests()
        {
            DependencyInjection.Load(typeof(SelectListControl.SelectListControl).Assembly);
            // Single throws unless exactly one IControlInfo is registered, so registering a second
            // control info would fail every test here.
            _info = DependencyInjection.Container.Resolve<IEnumerable<IControlInfo>>().Single();
        }

        SelectListControl.SelectListControl Create()
        {
            // The factory is looked up by the catalog entry's Type string, so the catalog entry
            // and the factory registration must use the same key.
            return (SelectListControl.SelectListControl)DependencyInjection.Container.ResolveKeyed<IControlFactory>(_info.Type).Create();
        }

        [Fact]
        public void CatalogListsTheControl()
        {
            Assert.Equal(ControlCatalogAttribute.CatalogType.Controller, _info.GetType().GetCustomAttribute<ControlCatalogAttribute>().Type);
            // Name, tooltip and thumbnail name are joined with single spaces so that one assertion
            // checks all three.
            Assert.Equal("选择列表 选择列表控件 SelectList", $"{_info.ControlName} {_info.Tooltip} {_info.ThumbnailTexture.name}");
            Assert.IsType<SelectListControlFactory>(DependencyInjection.Container.ResolveKeyed<IControlFactory>(_info.Type));
        }

        [Fact]
        public void FactoryBuildsTheControlWithDefaults()
        {
            var control = Create();
            // The template is the child named "Template" and carries a UnityToggle, whose label is
            // expected to default to font size 14.
            var toggle = control.transform.Find("Template").gameObject.GetComponent<UnityToggle.UnityToggle>();
            Assert.Equal(14, toggle.Label.fontSize);
            Assert.Same(toggle, control.TemplateControl.Toggle);
            Assert.Same(control.transform.Find("Background").gameObject.GetComponent<UnityImage.UnityImage>(), control.Background);
            // The expected defaults are one item, interactable, radio style and zero spacing.
            Assert.Equal((1, true, SelectList.SelectListStyle.Radio, 0f), (control.Count, control.Interactable, control.CurrentStyle, control.Spacing));
        }

        [Fact]
        public void ItemsAreEditedThroughTheList()
        {
            var control = Create();
            // Raising Count from 1 to 3 clones the template twice. The third item is therefore a
            // clone named "Template(Clone)".
            control.Count = 3;
            var last = control.SelectItems[2];
            Assert.Equal("Template(Clone)", last.gameObject.name);
            // No Control component may be left anywhere under a cloned item.
            Assert.Empty(last.gameObject.GetComponentsInChildren<Control>());
            control.Count = 2;
            // Lowering Count to 2 destroys the surplus third item, so the held reference now
            // converts to false.
            Assert.False(last.gameObject);
            control.SetItemLabel(1, "b");
            // Only index 1 was labelled, so index 0 keeps null.
            Assert.Equal(new List<string> { null, "b" }, control.ItemLabels);
            control.ItemLabels = new List<string> { "x", "y", "z" };
            // Assigning null must be ignored and keep the three labels set just before.
            control.ItemLabels = null;
            Assert.Equal(new List<string> { "x", "y", "z" }, control.ItemLabels);

            control.Spacing = 4;
            control.CurrentStyle = SelectList.SelectListStyle.Checkbox;
            control.Interactable = false;
            // Values set on the control must reach the SelectList component on the same game
            // object.
            var list = control.GetComponent<SelectList>();
            Assert.Equal((4f, SelectList.SelectListStyle.Checkbox, false), (list.Spacing, list.CurrentStyle, list.Interactable));
        }

        [Fact]
        public void TemplateHandlersStyleTheTemplateItem()
        {
            var template = Create().TemplateControl;
            var item = template.TemplateItem;
            var font = new Font { name = "Song" };
            ((FontManager)DependencyInjection.Container.Resolve<IFontManager>()).Add(font);
            // Only "Song" is registered with the font manager. The later calls with "Missing" and
            // an empty name must leave the item's font as Song rather than clear it.
            template.OnFontChanged("Song");
            template.OnFontChanged("Missing");
            template.OnFontChanged("");
            Assert.Same(font, item.Font);

            var size = new Vector2 { x = 100, y = 30 };
            // The style arrives as its int value and is expected back as FontStyle.Bold.
            template.OnFontStyleChanged((int)FontStyle.Bold);
            template.OnFontSizeChanged(18);
            template.OnSizeChanged(size);
            template.OnIconSizeChanged(size);
            Assert.Equal((FontStyle.Bold, 18, size, size), (item.FontStyle, item.FontSize, item.Size, item.IconSize));

            var sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            // The background image's sprite stands for the normal state, so sprites[0] must show
            // up as NormalSprite.
            template.Toggle.BackgroundImageControl.Sprite = sprites[0];
            // Status k raises the sprite event with sprites[k] and a red channel of k + 1. For
            // example, Normal gives sprites[0] and red 1, and Disabled gives sprites[3] and red 4,
            // which is why the expected reds are 1 to 4.
            foreach (TranstionStaus status in Enum.GetValues<TranstionStaus>())
            {
                template.Toggle.ControlSelectable.OnSpriteValueChanged.Invoke(sprites[(int)status], status);
                template.Toggle.TextSelectableColor.OnColorChangeEvent.Invoke(new Color { r = (int)status + 1 }, status);
            }
            Assert.Equal(sprites, new[] { item.NormalSprite, item.HighlightedSprite, item.PressedSprite, item.DisabledSprite });
            Assert.Equal(new float[] { 1, 2, 3, 4 }, new[] { item.NormalColor.r, item.HighlightedColor.r, item.PressedColor.r, item.DisabledColor.r });
        }

        /// <summary>
        /// Names one property of the template's icon asset and hands RegisterAsSkin an asset whose
        /// Asset is that same name. Take then builds a sprite named after the property, which the
        /// icon test reads back.
        /// </summary>
        class IconSkin : SkinSuiteBase
        {
            public string Property { get; set; }

            protected override void OnApply(GameObject target)
            {
                var icons = target.GetComponent<SelectListControl.SelectListControl>().TemplateControl.ItemIconAsset;
                RegisterAsSkin(icons, Property, new AssetSprite { Asset = Property });
            }
        }

        [Fact]
        public void IconAssetsSetTheListIcon()
        {
            var control = Create();
            var icon = control.GetComponent<SelectList>().SelectIcon;
            // Applying the radio asset fills only SpriteOne. SpriteTwo stays null until the
            // checkbox asset is applied.
            new IconSkin { Property = "AssetRadio" }.Apply(control.gameObject);
            Assert.Equal("AssetRadio", icon.SpriteOne.name);
            Assert.Null(icon.SpriteTwo);
            new IconSkin { Property = "AssetCheckbox" }.Apply(control.gameObject);
            Assert.Equal("AssetCheckbox", icon.SpriteTwo.name);

            // The icon asset's constructor must reject a null game object and a null icon.
            Assert.Throws<ArgumentNullException>(() => new SelectListIconAsset(null, icon));
            Assert.Throws<ArgumentNullException>(() => new SelectListIconAsset(control.gameObject, null));
        }

        [Fact]
        public void DefaultSkinSetsIconsBackgroundAndTemplateSprites()
        {
            var control = Create();
            // The default skin is resolved by the control's type. The expected asset names come
            // from SelectListSkinSuiteDefine, with the highlight asset used for both the
            // highlighted and pressed sprites.
            DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(control.GetType()).Apply(control.gameObject);
            var define = new SelectListSkinSuiteDefine();
            var icon = control.GetComponent<SelectList>().SelectIcon;
            var item = control.TemplateControl.TemplateItem;
            Assert.Equal(new[] { define.RadioSelect, define.CheckboxSelect, define.Background, define.Highlight, define.Highlight },
                new[] { icon.SpriteOne.name, icon.SpriteTwo.name, control.Background.Sprite.name, item.HighlightedSprite.name, item.PressedSprite.name });
            // No disabled asset is applied, so DisabledSprite stays null.
            Assert.Null(item.DisabledSprite);
        }

        [Fact]
        public void LayoutSavesAndLoadsLabels()
        {
            var labels = new List<string> { "Red", "Green", "Blue" };
            var control = Create();
            control.ItemLabels = labels;
            // After OnSerialize the saved JSON must carry the labels under "Labels", while
            // ItemLabels and SelectItems must not appear.
            control.OnSerialize();
            var json = JsonConvert.SerializeObject(control);
            var layout = JObject.Parse(json);
            Assert.Equal(labels, layout["Labels"].ToObject<List<string>>());
            Assert.Null(layout["ItemLabels"]);
            Assert.Null(layout["SelectItems"]);

            var loaded = Create();
            JsonConvert.PopulateObject(json, loaded);
            // OnDeserialized must push the loaded Labels into the items of the fresh control.
            loaded.OnDeserialized();
            Assert.Equal(labels, loaded.ItemLabels);

            var unsaved = Create();
            unsaved.ItemLabels = labels;
            // Populating from empty JSON and then calling OnDeserialized must keep the labels
            // already set, so a missing Labels field clears nothing.
            JsonConvert.PopulateObject("{}", unsaved);
            unsaved.OnDeserialized();
            Assert.Equal(labels, unsaved.ItemLabels);
        }
    }
}
