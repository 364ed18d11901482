/*
 * Wraps a SelectList component that sits on the same object as a serializable control, and most of
 * its properties pass straight through to that component. OnAwake must run before any of these
 * properties is read or set, because it is what assigns _selectList. OnAwake also hooks item
 * creation and attaches a template control to the "Template" child. Item labels reach JSON through
 * Labels: OnSerialize fills Labels from ItemLabels, and OnDeserialized writes it back.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Common;
using Common._3dpControl;
using Newtonsoft.Json;
using UICommon._3dpControl;
using UnityEngine;

namespace SelectListControl
{
    [RegisterAttribute(typeof(IControl), nameof(SelectListControl))]
    [UICommon.Serialize.DefaultValueClass]
    public class SelectListControl : Control
    {
        /// <summary>
        /// Set in OnAwake; every pass-through property below dereferences it.
        /// </summary>
        private OwnBuilt.UI.SelectList _selectList;
        public UnityImage.UnityImage Background { get; set; }
        public SelectListItemTemplateControl TemplateControl { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool Interactable
        {
            get { return _selectList.Interactable; }
            set { _selectList.Interactable = value; }
        }

        [System.ComponentModel.DefaultValue(OwnBuilt.UI.SelectList.SelectListStyle.Radio)]
        public OwnBuilt.UI.SelectList.SelectListStyle CurrentStyle
        {
            get { return _selectList.CurrentStyle; }
            set { _selectList.CurrentStyle = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public float Spacing
        {
            get { return _selectList.Spacing; }
            set { _selectList.Spacing = value; }
        }

        [System.ComponentModel.DefaultValue(1)]
        public int Count
        {
            get
            {
                return _selectList.Count;
            }
            set
            {
                _selectList.Count = value;
            }
        }

        /// <summary>
        /// Kept out of JSON so that labels are persisted only through Labels.
        /// </summary>
        [JsonIgnore]
        public List<string> ItemLabels
        {
            get
            {
                return _selectList.ItemLabels;
            }
            set
            {
                _selectList.ItemLabels = value;
            }
        }

        /// <summary>
        /// Given ItemLabels in OnSerialize and pushed back into the list in OnDeserialized.
        /// </summary>
        public List<string> Labels { get; set; }

        [JsonIgnore]
        public List<OwnBuilt.UI.SelectItem> SelectItems
        {
            get { return _selectList.ItemList; }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            _selectList = transform.GetComponent<OwnBuilt.UI.SelectList>();
            // Every item the list adds is passed to OnAddItem before use.
            _selectList.OnAddItem = OnAddItem;
            // The template control is added here rather than by the factory, then bound to the
            // list through Init.
            TemplateControl = transform.Find("Template").gameObject.AddComponent<SelectListItemTemplateControl>();
            TemplateControl.Init(_selectList);
        }

        /// <summary>
        /// Removes every Control component from a newly added item and its children, so item copies
        /// carry no control logic of their own. DestroyImmediate removes them at once instead of at
        /// the end of the frame.
        /// </summary>
        void OnAddItem(GameObject go)
        {
            foreach (var control in go.GetComponentsInChildren<Common._3dpControl.Control>())
            {
                UnityEngine.Object.DestroyImmediate(control);
            }
        }

        public void SetItemLabel(int index, string label)
        {
            _selectList.SetItemLabel(index, label);
        }

        public override void OnSerialize()
        {
            base.OnSerialize();
            Labels = ItemLabels;
        }

        public override void OnDeserialized()
        {
            base.OnDeserialized();

            ItemLabels = Labels;
        }
    }
}
