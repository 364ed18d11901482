// The designer's part: load the plug-in, list its catalog entry, then create, label, skin, save
// and load the control.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Common;
using Common._3dpControl;
using Newtonsoft.Json;
using UICommon._3dpControl;

// Must run before any Resolve call, because it builds the container from the plug-in assembly and
// the designer's own assembly and assigns Container.
DependencyInjection.Load(typeof(SelectListControl.SelectListControl).Assembly);
// Each registered IControlInfo is listed. Its Type string is reused as the key that finds the
// matching factory.
foreach (var info in DependencyInjection.Container.Resolve<IEnumerable<IControlInfo>>())
{
    var catalog = info.GetType().GetCustomAttribute<ControlCatalogAttribute>();
    Console.WriteLine($"{catalog.Type}: {info.ControlName} ({info.Tooltip}), thumbnail {info.ThumbnailTexture.name}");

    var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type);
    // The cast holds only because the factory under this key builds a SelectListControl. Any other
    // key would throw InvalidCastException.
    var control = (SelectListControl.SelectListControl)factory.Create();
    // The command-line arguments become the item labels, so their number sets how many items the
    // list holds.
    control.ItemLabels = args.ToList();

    // The skin is keyed by the control's runtime type. Applying it fills the icon, highlight and
    // background sprites printed below.
    DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(control.GetType()).Apply(control.gameObject);
    var icons = control.TemplateControl.ItemIconAsset;
    Console.WriteLine($"icons {icons.AssetRadio.Sprite.name}, {icons.AssetCheckbox.Sprite.name}; " +
        $"highlight {control.TemplateControl.TemplateItem.HighlightedSprite.name}; background {control.Background.Sprite.name}");

    // OnSerialize runs before SerializeObject so that the control's saved fields hold the current
    // labels.
    control.OnSerialize();
    var json = JsonConvert.SerializeObject(control);
    Console.WriteLine(json);

    // A second, fresh control receives the JSON. OnDeserialized must follow PopulateObject so that
    // the loaded labels reach the items.
    var loaded = (SelectListControl.SelectListControl)factory.Create();
    JsonConvert.PopulateObject(json, loaded);
    loaded.OnDeserialized();
    Console.WriteLine("loaded labels: " + string.Join(", ", loaded.ItemLabels));
}
