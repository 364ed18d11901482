// Stand-in for the designer's toggle control, its factory and its skin.
using Autofac;
using Common._3dpControl;
using Newtonsoft.Json;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityToggle
{
    public enum TranstionStaus
    {
        Normal,
        Highlighted,
        Pressed,
        Disabled
    }

    public class ControlSelectable
    {
        public UnityEvent<Sprite, TranstionStaus> OnSpriteValueChanged { get; } = new();
    }

    public class TextSelectableColor
    {
        public UnityEvent<Color, TranstionStaus> OnColorChangeEvent { get; } = new();
    }

    public class UnityToggle : Control
    {
        [JsonIgnore]
        public Text Label { get; set; }

        [JsonIgnore]
        public UnityImage.UnityImage BackgroundImageControl { get; set; }

        [JsonIgnore]
        public ControlSelectable ControlSelectable { get; set; }

        [JsonIgnore]
        public TextSelectableColor TextSelectableColor { get; set; }
    }

    [Register(typeof(IControlFactory), nameof(UnityToggle))]
    public class UnityToggleFactory : IControlFactory
    {
        public IControl Create()
        {
            return Mount(new GameObject(nameof(UnityToggle)));
        }

        public IControl Mount(GameObject controlTemplate)
        {
            var toggle = controlTemplate.AddComponent<UnityToggle>();
            toggle.Label = AddChild(controlTemplate, "Label").AddComponent<Text>();
            toggle.BackgroundImageControl = AddChild(controlTemplate, "Background").AddComponent<UnityImage.UnityImage>();
            toggle.ControlSelectable = new ControlSelectable();
            toggle.TextSelectableColor = new TextSelectableColor();
            return toggle;
        }

        static GameObject AddChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }
    }

    public class UnityToggleSkin : SkinSuiteBase
    {
        public string Highlight { get; set; }
        public string Pressed { get; set; }
        public string Disable { get; set; }

        protected override void OnApply(GameObject target)
        {
            var selectable = target.GetComponent<UnityToggle>().ControlSelectable;
            Raise(selectable, Highlight, TranstionStaus.Highlighted);
            Raise(selectable, Pressed, TranstionStaus.Pressed);
            Raise(selectable, Disable, TranstionStaus.Disabled);
        }

        static void Raise(ControlSelectable selectable, string asset, TranstionStaus status)
        {
            if (!string.IsNullOrEmpty(asset))
            {
                selectable.OnSpriteValueChanged.Invoke(new Sprite { name = asset }, status);
            }
        }
    }
}
