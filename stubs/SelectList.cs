// Stand-in for the runtime select list that the control wraps: list, items, icon and creator.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace OwnBuilt.UI
{
    public class SelectListCreator
    {
        public GameObject Create()
        {
            var go = new GameObject("SelectList");
            var list = go.AddComponent<SelectList>();
            new GameObject("Background").transform.SetParent(go.transform);
            var template = new GameObject("Template");
            template.transform.SetParent(go.transform);
            list.TemplateItem = template.AddComponent<SelectItem>();
            return go;
        }
    }

    public class SelectList : MonoBehaviour
    {
        public enum SelectListStyle
        {
            Radio,
            Checkbox
        }

        public bool Interactable { get; set; }
        public SelectListStyle CurrentStyle { get; set; }
        public float Spacing { get; set; }
        public Action<GameObject> OnAddItem { get; set; }
        public SelectItem TemplateItem { get; set; }
        public TwoSprite SelectIcon { get; } = new();
        public List<SelectItem> ItemList { get; } = new();

        public int Count
        {
            get { return ItemList.Count; }
            set
            {
                while (ItemList.Count < value)
                {
                    var item = Instantiate(TemplateItem.gameObject, transform);
                    OnAddItem?.Invoke(item);
                    ItemList.Add(item.GetComponent<SelectItem>());
                }
                while (ItemList.Count > value)
                {
                    DestroyImmediate(ItemList[ItemList.Count - 1].gameObject);
                    ItemList.RemoveAt(ItemList.Count - 1);
                }
            }
        }

        public List<string> ItemLabels
        {
            get { return ItemList.Select(item => item.Label).ToList(); }
            set
            {
                if (value == null) return;
                Count = value.Count;
                for (int i = 0; i < value.Count; i++)
                {
                    SetItemLabel(i, value[i]);
                }
            }
        }

        public void SetItemLabel(int index, string label)
        {
            ItemList[index].Label = label;
        }
    }

    public class SelectItem : MonoBehaviour
    {
        public string Label { get; set; }
        public Font Font { get; set; }
        public FontStyle FontStyle { get; set; }
        public int FontSize { get; set; }
        public Vector2 Size { get; set; }
        public Vector2 IconSize { get; set; }
        public Sprite NormalSprite { get; set; }
        public Sprite HighlightedSprite { get; set; }
        public Sprite PressedSprite { get; set; }
        public Sprite DisabledSprite { get; set; }
        public Color NormalColor { get; private set; }
        public Color HighlightedColor { get; private set; }
        public Color PressedColor { get; private set; }
        public Color DisabledColor { get; private set; }
        public Action<Color> OnNormalColorChanged { get; set; }
        public Action<Color> OnHighlightedColorChanged { get; set; }
        public Action<Color> OnPressedColorChanged { get; set; }
        public Action<Color> OnDisabledColorChanged { get; set; }

        protected internal override void Awake()
        {
            OnNormalColorChanged = color => NormalColor = color;
            OnHighlightedColorChanged = color => HighlightedColor = color;
            OnPressedColorChanged = color => PressedColor = color;
            OnDisabledColorChanged = color => DisabledColor = color;
        }
    }

    public class SpriteChanged : UnityEvent<Sprite, Sprite>
    {
    }

    public class TwoSprite
    {
        Sprite _spriteOne;
        Sprite _spriteTwo;

        public SpriteChanged OnSpriteChanged { get; } = new();

        public Sprite SpriteOne
        {
            get { return _spriteOne; }
            set
            {
                _spriteOne = value;
                OnSpriteChanged.Invoke(_spriteOne, _spriteTwo);
            }
        }

        public Sprite SpriteTwo
        {
            get { return _spriteTwo; }
            set
            {
                _spriteTwo = value;
                OnSpriteChanged.Invoke(_spriteOne, _spriteTwo);
            }
        }
    }
}
