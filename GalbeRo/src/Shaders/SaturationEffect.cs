/*
 * WPF shader effect driven by a single numeric Saturation value, which is passed to the pixel
 * shader as a constant.
 */
using System.Windows;
using System.Windows.Media.Effects;

namespace GalbeRo.Shaders {
    /// <summary>
    /// 饱和度
    /// </summary>
    public class SaturationEffect : ShaderEffect {
        public static readonly DependencyProperty SaturationProperty;

        public double Saturation {
            get {
                return (double)GetValue(SaturationProperty);
            }
            set {
                SetValue(SaturationProperty, value);
            }
        }

        public SaturationEffect() {
        }

        static SaturationEffect() {
            // Defaults to 5.0. The callback writes each new value into constant register c0, where
            // it arrives as a float.
            SaturationProperty = DependencyProperty.Register("Saturation", typeof(double), typeof(SaturationEffect), new PropertyMetadata(5.0, PixelShaderConstantCallback(0)));
        }
    }
}
