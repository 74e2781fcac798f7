/*
 * Serializable description of a form layout: container size, grid size, snap flag, and each form's
 * type, caption, location, bounds and skin type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Valralio.Data
{
    [Serializable]
    public class LayoutModel
    {
        public Size ContainerSize { get; set; }

        public int GridSize { get; set; }

        public bool SnapEnabled { get; set; }

        /// <summary>
        /// Struct entries compare by field values, so identical form entries collapse into one.
        /// </summary>
        public HashSet<LayoutFormModel> Forms { get; set; }
    }

    [Serializable]
    public struct LayoutFormModel
    {
        public Type FormType { get; set; }

        public string Text { get; set; }

        public Point Location { get; set; }

        public Rectangle Bounds { get; set; }

        public Type SkinType { get; set; }
    }
}
