#version 120

// The normalised value of the data texture looks up the colour in the transfer texture; with
// useColor 0 (no channel) the quad is black.
uniform sampler2D colorLayer;
uniform sampler1D transferTexture;
uniform int useColor;

void main()
{
    if (useColor == 1)
    {
        float value = texture2D(colorLayer, gl_TexCoord[0].st).r;
        gl_FragColor = vec4(texture1D(transferTexture, value).rgb, 1.0);
    }
    else
    {
        gl_FragColor = vec4(0.0, 0.0, 0.0, 1.0);
    }
}
