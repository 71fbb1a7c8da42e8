/*
 * Wraps the Multiply.ps pixel shader from this assembly's resources as a WPF effect with two brush
 * inputs.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace belvaro.Media
{
    public class MultiplyEffect : ShaderEffect
    {
        public Brush Input1
        {
            get => (Brush)GetValue(Input1Property);
            set => SetValue(Input1Property, value);
        }

        public Brush Input2
        {
            get => (Brush)GetValue(Input2Property);
            set => SetValue(Input2Property, value);
        }

        public MultiplyEffect()
        {
            PixelShader = ShaderInstance;

            // Sends the initial values of both inputs to the shader when the effect is
            // constructed.
            UpdateShaderValue(Input1Property);
            UpdateShaderValue(Input2Property);
        }

        /// <summary>
        /// Shared by all instances, so a single PixelShader object serves every MultiplyEffect.
        /// </summary>
        private static PixelShader ShaderInstance = new() {
            UriSource = new Uri("pack://application:,,,/Pilot.Controls.Interactivity;component/Media/Shaders/Multiply.ps")
        };

        /// <summary>
        /// The last argument is the sampler register; swapping 0 and 1 swaps which brush the shader
        /// receives as each input.
        /// </summary>
        public static readonly DependencyProperty Input1Property = RegisterPixelShaderSamplerProperty(nameof(Input1), typeof(MultiplyEffect), 0);
        public static readonly DependencyProperty Input2Property = RegisterPixelShaderSamplerProperty(nameof(Input2), typeof(MultiplyEffect), 1);
    }
}
