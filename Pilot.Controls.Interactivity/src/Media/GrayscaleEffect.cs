/*
 * Wraps the Grayscale.ps pixel shader from this assembly's resources as a WPF effect whose single
 * brush input feeds sampler register 0.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace belvaro.Media
{
    public class GrayscaleEffect : ShaderEffect
    {
        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }

        public GrayscaleEffect() : base()
        {
            PixelShader = ShaderInstance;

            // Sends the initial Input value to the shader register.
            UpdateShaderValue(InputProperty);
        }

        /// <summary>
        /// Static, so every instance shares one PixelShader object.
        /// </summary>
        private static PixelShader ShaderInstance = new() {
            UriSource = new Uri("pack://application:,,,/Pilot.Controls.Interactivity;component/Media/Shaders/Grayscale.ps")
        };

        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty(nameof(Input), typeof(GrayscaleEffect), 0);
    }
}
