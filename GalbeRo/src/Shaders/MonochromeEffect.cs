/*
 * WPF shader effect with two shader inputs, a tint colour in FilterColor and a sampled brush in
 * Input. Changing either property updates the pixel shader through its register.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace GalbeRo.Shaders
{
    /// <summary>
    /// 使得图像在过滤颜色下形成单通道色调图像
    /// </summary>
    internal class MonochromeEffect : ShaderEffect
    {
        public static readonly DependencyProperty FilterColorProperty;

        public static readonly DependencyProperty InputProperty;

        public Color FilterColor
        {
            get
            {
                return (Color)GetValue(FilterColorProperty);
            }
            set
            {
                SetValue(FilterColorProperty, value);
            }
        }

        [Browsable(false)]
        public Brush Input
        {
            get
            {
                return (Brush)GetValue(InputProperty);
            }
            set
            {
                SetValue(InputProperty, value);
            }
        }

        public MonochromeEffect()
        {
        }

        static MonochromeEffect()
        {
            // Defaults to white. PixelShaderConstantCallback(0) copies each new colour into
            // constant register c0, where the shader reads it as four floats.
            FilterColorProperty = DependencyProperty.Register("FilterColor", typeof(Color), typeof(MonochromeEffect), new PropertyMetadata(Colors.White, PixelShaderConstantCallback(0)));
            // Sampler registers and constant registers are separate sets, so Input and FilterColor
            // can both use index 0 without clashing.
            InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(MonochromeEffect), 0);
        }
    }
}
