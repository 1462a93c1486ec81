// Replacement for the FractalNoise library (not served by any package registry): a hybrid
// multifractal over 2D gradient noise, with H, lacunarity and a fractional number of octaves.
using System;

public class FractalNoise
{
    readonly float lacunarity, octaves;
    readonly float[] exponents;
    readonly int[] permutation = new int[512];

    public FractalNoise(float inH, float inLacunarity, float inOctaves)
    {
        lacunarity = inLacunarity;
        octaves = inOctaves;
        exponents = new float[(int)octaves + 1];
        for (int i = 0; i < exponents.Length; i++)
            exponents[i] = (float)Math.Pow(lacunarity, -i * inH);
        var random = new Random(0);
        for (int i = 0; i < 256; i++)
            permutation[i] = i;
        for (int i = 255; i > 0; i--)
        {
            int j = random.Next(i + 1);
            (permutation[i], permutation[j]) = (permutation[j], permutation[i]);
        }
        for (int i = 0; i < 256; i++)
            permutation[i + 256] = permutation[i];
    }

    // Each octave is weighted by the ones before it, so smooth regions stay smooth.
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (Noise(x, y) + offset) * exponents[0];
        float weight = result;
        x *= lacunarity;
        y *= lacunarity;
        int i = 1;
        for (; weight > 0.001f && i < (int)octaves; i++)
        {
            weight = Math.Min(weight, 1);
            float signal = (Noise(x, y) + offset) * exponents[i];
            result += weight * signal;
            weight *= signal;
            x *= lacunarity;
            y *= lacunarity;
        }
        float remainder = octaves - (int)octaves;
        if (remainder != 0)
            result += remainder * Noise(x, y) * exponents[i];
        return result;
    }

    // Gradient noise in about -1 to 1, zero at whole coordinates.
    float Noise(float x, float y)
    {
        int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
        float xf = x - xi, yf = y - yi;
        xi &= 255;
        yi &= 255;
        float u = Fade(xf), v = Fade(yf);
        float a = Lerp(u, Gradient(permutation[permutation[xi] + yi], xf, yf), Gradient(permutation[permutation[xi + 1] + yi], xf - 1, yf));
        float b = Lerp(u, Gradient(permutation[permutation[xi] + yi + 1], xf, yf - 1), Gradient(permutation[permutation[xi + 1] + yi + 1], xf - 1, yf - 1));
        return Lerp(v, a, b);
    }

    static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
    static float Lerp(float t, float a, float b) { return a + t * (b - a); }

    static float Gradient(int hash, float x, float y)
    {
        switch (hash & 3)
        {
            case 0: return x + y;
            case 1: return -x + y;
            case 2: return x - y;
            default: return -x - y;
        }
    }
}
