#version 120

// One point sprite per arrow. The data textures are laid out turned, so the data point under
// the arrow is at (1 - t, s) of the point's texture coordinate.
uniform sampler2D directionTexture;
uniform sampler2D magnitudeTexture;
uniform float sizeFactor;

varying vec2 direction;

void main()
{
    vec2 dataCoord = vec2(1.0 - gl_MultiTexCoord0.t, gl_MultiTexCoord0.s);
    float magnitude = texture2DLod(magnitudeTexture, dataCoord, 0.0).r;
    // LoadChannelToTexture packs the direction from [-1,1] into [0,1].
    direction = normalize(texture2DLod(directionTexture, dataCoord, 0.0).rg * 2.0 - 1.0);
    gl_PointSize = sizeFactor * magnitude;
    gl_Position = ftransform();
}
