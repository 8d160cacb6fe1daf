/*
 * Declares a WPF pixel-shader effect with one sampled input brush and two double parameters,
 * Amount and Width, each bound by its dependency property to a shader register.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace GalbeRo.Shaders
{
    //http://wpftutorial.net/SimpleShaderEffect.html
    class EmbossedEffect : ShaderEffect
    {
        /// <summary>
        /// Binds the Input brush to sampler register 0, sampled bilinearly.
        /// </summary>
        public static readonly DependencyProperty InputProperty =
            RegisterPixelShaderSamplerProperty("Input", typeof(EmbossedEffect),0, SamplingMode.Bilinear);

        /// <summary>
        /// Defaults to 3, and each new value is copied into shader constant register c0.
        /// </summary>
        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register("Amount", typeof(double), typeof(EmbossedEffect),
                new PropertyMetadata(3d, PixelShaderConstantCallback(0)));

        /// <summary>
        /// Defaults to 0.0006 and goes to register c1.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(EmbossedEffect),
                new PropertyMetadata(0.0006, PixelShaderConstantCallback(1)));

        [System.ComponentModel.Browsable(false)]
        public Brush Input { get { return null; } set { } }

        public double Amount { get { return 0; } set { } }

        public double Width { get { return 0; } set { } }

        public EmbossedEffect(double amount)
        {
           
        }
    }
}
