// Stand-in for the UI designer that loads this plug-in: registration and start-up, controls,
// catalog, default values, skins, fonts, inspector labels and assets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

namespace Autofac
{
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type service, object key)
        {
            Service = service;
            Key = key;
        }

        public Type Service { get; }
        public object Key { get; }
    }
}

namespace Common._3dpControl
{
    using Autofac;
    using UICommon.Fonts;

    public interface IControl
    {
    }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public class Control : MonoBehaviour, IControl
    {
        protected internal override void Awake()
        {
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        public virtual void OnSerialize()
        {
        }

        public virtual void OnDeserialized()
        {
        }
    }

    public static class DependencyInjection
    {
        public static IContainer Container { get; private set; }

        public static void Load(params Assembly[] plugins)
        {
            var builder = new ContainerBuilder();
            var types = plugins.Append(typeof(DependencyInjection).Assembly).SelectMany(assembly => assembly.GetTypes());
            foreach (var type in types)
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (register != null)
                {
                    builder.RegisterType(type).Keyed(register.Key, register.Service).As(register.Service);
                }
            }
            builder.RegisterInstance(new FontManager()).As<IFontManager>();
            Container = builder.Build();
        }
    }
}

namespace Common
{
    public interface IControlInfo
    {
        string Type { get; }
        string Thumbnail { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType
        {
            Controller
        }

        public CatalogType Type { get; set; }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string name)
        {
            return new Texture2D { name = name };
        }
    }
}

namespace UICommon.Serialize
{
    public class DefaultValueClassAttribute : Attribute
    {
    }
}

namespace UICommon._3dpControl
{
    using NAssetsDatabase;
    using UICommon.Serialize;

    public static class GameObjectExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject go) where T : Component, new()
        {
            var component = go.AddComponent<T>();
            if (typeof(T).IsDefined(typeof(DefaultValueClassAttribute)))
            {
                foreach (var property in typeof(T).GetProperties())
                {
                    var defaultValue = property.GetCustomAttribute<System.ComponentModel.DefaultValueAttribute>();
                    if (defaultValue != null)
                    {
                        property.SetValue(component, Convert.ChangeType(defaultValue.Value, property.PropertyType));
                    }
                }
            }
            return component;
        }
    }

    public abstract class SkinSuiteBase
    {
        public virtual string DefaultIdentifier { get; set; }

        public void Apply(GameObject target)
        {
            OnApply(target);
        }

        protected abstract void OnApply(GameObject target);

        protected void RegisterAsSkin(GameObject target, SkinSuiteBase skin)
        {
            skin.Apply(target);
        }

        protected void RegisterAsSkin(object target, string property, AssetSprite skin)
        {
            var held = (AssetSprite)target.GetType().GetProperty(property).GetValue(target);
            held.Take(skin);
        }
    }
}

namespace UICommon.Fonts
{
    public interface IFontManager
    {
        Font GetFont(string name);
    }

    public class FontManager : IFontManager
    {
        readonly List<Font> _fonts = new();

        public void Add(Font font)
        {
            _fonts.Add(font);
        }

        public Font GetFont(string name)
        {
            return _fonts.FirstOrDefault(font => font.name == name);
        }
    }
}

namespace Inspector.UI
{
    public class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string label)
        {
        }
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message)
        {
        }
    }
}

namespace NAssetsDatabase
{
    public enum Category
    {
        GenericSkin
    }

    public class AssetSprite
    {
        GameObject _owner;
        Action _apply;

        public string PackIdentifier { get; set; }
        public string Asset { get; set; }
        public Category Category { get; set; }

        [JsonIgnore]
        public Sprite Sprite { get; private set; }

        public void SetApplyCallback(GameObject owner, Action apply)
        {
            _owner = owner;
            _apply = apply;
        }

        internal void Take(AssetSprite skin)
        {
            PackIdentifier = skin.PackIdentifier;
            Asset = skin.Asset;
            Category = skin.Category;
            Sprite = new Sprite { name = Asset };
            if (_owner)
            {
                _apply?.Invoke();
            }
        }
    }
}
