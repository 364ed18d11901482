/*
 * Applies the default skin to a select list. It registers the checkbox and radio sprites on the
 * template's icon asset, a UnityImage skin for Background, and a UnityToggle skin for Template.
 * All of these take their asset names from SelectListSkinSuiteDefine and share this suite's
 * DefaultIdentifier as the pack. The target must already carry a SelectListControl whose
 * TemplateControl has been set up in OnAwake.
 */
using Autofac;
using UnityEngine;
using UnityToggle;
using UICommon._3dpControl;
using UnityImage;

namespace SelectListControl
{
    using NAssetsDatabase;
    using OwnBuilt.UI;

    [RegisterAttribute(typeof(SkinSuiteBase), typeof(SelectListControl))]
    public class SelectListSkinSuite : SkinSuiteBase
    {
        public override string DefaultIdentifier { get; set; } = "fc3ac5e5-0635-4669-a025-8a31cc8dd94a";

        protected override void OnApply(GameObject target)
        {
            SelectListControl control = target.GetComponent<SelectListControl>();
            SelectListSkinSuiteDefine selectListDefine = new SelectListSkinSuiteDefine();

            // "AssetCheckbox" and "AssetRadio" must match the property names on
            // SelectListIconAsset, so renaming either property breaks this registration.
            RegisterAsSkin(control.TemplateControl.ItemIconAsset, "AssetCheckbox", new AssetSprite()
            {
                PackIdentifier = DefaultIdentifier,
                Asset = selectListDefine.CheckboxSelect,
                Category = Category.GenericSkin
            });
            RegisterAsSkin(control.TemplateControl.ItemIconAsset, "AssetRadio", new AssetSprite()
            {
                PackIdentifier = DefaultIdentifier,
                Asset = selectListDefine.RadioSelect,
                Category = Category.GenericSkin
            });

            var background = target.transform.Find("Background").gameObject;
            RegisterAsSkin(background, new UnityImageSkinSuite()
            {
                DefaultIdentifier = DefaultIdentifier,
                AssetName = selectListDefine.Background
            });

            var template = target.transform.Find("Template").gameObject;
            // Pressed reuses the Highlight asset, so pressing an item looks the same as hovering
            // over it.
            RegisterAsSkin(template, new UnityToggleSkin()
            {
                DefaultIdentifier = DefaultIdentifier,
                Highlight = selectListDefine.Highlight,
                Pressed = selectListDefine.Highlight,
                Disable = string.Empty,
            });
        }
    }
}
