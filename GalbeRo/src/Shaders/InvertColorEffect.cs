/*
 * WPF shader effect with a single sampler input. Input carries the brush the pixel shader reads.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace GalbeRo.Shaders {
    /// <summary>
    /// 反色
    /// </summary>
    internal class InvertColorEffect : ShaderEffect {
        public static readonly DependencyProperty InputProperty;

        [Browsable(false)]
        public Brush Input {
            get {
                return (Brush)GetValue(InputProperty);
            }
            set {
                SetValue(InputProperty, value);
            }
        }

        public InvertColorEffect() {
        }

        static InvertColorEffect() {
            // Index 0 binds Input to sampler register s0 of the pixel shader, and the callback WPF
            // attaches passes each new brush to that sampler.
            InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(InvertColorEffect), 0);
        }
    }
}
