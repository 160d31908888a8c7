using System;
using UnityEngine;

namespace Assets.BlockingFiveProject.HelperScripts {
    
    /// <summary>
    /// Tells listeners when the device turns or the screen resolution changes.
    /// </summary>
    public static class DeviceChange {
        
        public static event Action<DeviceOrientation> OnOrientationChange;
        
        public static event Action<Vector2> OnResolutionChange;
    }
    
    public static class ComponentExtensions {
        
        /// <summary>
        /// The component's transform as the RectTransform a UI element has.
        /// </summary>
        public static RectTransform rectTransform(this Component component) {
            return component.transform as RectTransform;
        }
    }
}
