/*
 * Registers catalog metadata for the select list as a controller-type control: its type key, a
 * thumbnail name with the texture loaded for it, and display tooltip and name strings.
 */
using System;

using Common;
using UnityEngine;

namespace SelectListControl
{
    [Autofac.Register(typeof(IControlInfo), nameof(SelectListControl))]
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Controller)]
    internal class SelectListControlInfo : IControlInfo
    {
        public const string ControlType = "SelectListControl";
        public string Type { get { return ControlType; } }

        public string Thumbnail { get { return "SelectList"; } }

        /// <summary>
        /// ResourceLoader is called again on every read of this property.
        /// </summary>
        public Texture2D ThumbnailTexture { get { return ResourceLoader.GetThumbnail(Thumbnail); } }
        public string Tooltip { get { return "选择列表控件"; } }
        public string ControlName { get { return "选择列表"; } }
    }
}
