/*
 * Builds select list controls. Create makes a new object with SelectListCreator and then mounts
 * it, while Mount wires up an object that already exists. Mount puts a UnityToggle on the
 * "Template" child before it adds SelectListControl, because SelectListItemTemplateControl.Init
 * fetches that toggle. The Background image is mounted last. Each helper resolves its factory from
 * the container by type-name key and throws NotFoundComponentException when the factory is null.
 */
using Autofac;
using Common._3dpControl;
using OwnBuilt.UI;
using Tomato.Exceptions;
using UICommon._3dpControl;
using UnityEngine;
using UnityImage;

namespace SelectListControl
{
    [RegisterAttribute(typeof(IControlFactory), nameof(SelectListControl))]
    public class SelectListControlFactory : IControlFactory
    {
        public Common._3dpControl.IControl Create()
        {
            return Mount(new SelectListCreator().Create());
        }

        public Common._3dpControl.IControl Mount(GameObject controlTemplate)
        {
            MountUnityToggle(controlTemplate.transform.Find("Template").gameObject);

            SelectListControl control = controlTemplate.AddComponentAndInitialize<SelectListControl>();
            control.Background = MountUnityImage(controlTemplate.transform.Find("Background").gameObject);

            return control;
        }

        UnityImage.UnityImage MountUnityImage(GameObject controlTemplate)
        {
            IControlFactory imageFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>(nameof(UnityImage.UnityImage));
            if (imageFactory == null) throw new NotFoundComponentException("controlFactory");
            return imageFactory.Mount(controlTemplate) as UnityImage.UnityImage;
        }

        UnityToggle.UnityToggle MountUnityToggle(GameObject controlTemplate)
        {
            IControlFactory toggleFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>(nameof(UnityToggle.UnityToggle));
            if (toggleFactory == null) throw new NotFoundComponentException("controlFactory");
            var toggle = toggleFactory.Mount(controlTemplate) as UnityToggle.UnityToggle;
            // Item labels on the template toggle are set to a font size of 14.
            toggle.Label.fontSize = 14;

            return toggle;
        }
    }
}
