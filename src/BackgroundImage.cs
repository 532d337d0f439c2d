/*
 * Derives three image paths from one: the given path for normal, plus hover and checked paths made
 * by replacing every ".png" with "_h.png" or "_c.png".
 */
using System;
using System.Windows;

namespace Beldevo.Year_2020_Rep.Configuration
{
    internal class BackgroundImage
    {
        public BackgroundImage(string path)
        {
            NormalState = path;
            HoverState = path.Replace(".png", "_h.png");
            CheckedState = path.Replace(".png", "_c.png");
        }

        public string NormalState { get; set; }

        public String HoverState { get; set; }

        public String CheckedState { get; set; }
    }
}
