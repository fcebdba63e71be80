/* Stand-in for fractsurf.dll, the native helper library of the legacy fractal sets in
   src/PriraFen/Fractal.cs, which cannot be had. Built by PriraFen.csproj into libfractsurf.so,
   the name Mono probes for DllImport("fractsurf.dll"). Each helper iterates z = z^2 + c from the
   pixel and gives the escape value in the form Dynamic.Do computes for a formula. */
#include <math.h>

static double Escape(int iterations, double re, double im, double cre, double cim)
{
	double i = 0, v = 0, vo, t;

	while(i < iterations && v < 4)
	{
		vo = v;
		v = re * re + im * im;
		if(v == vo) { i = iterations; break; }
		t = re * re - im * im + cre;
		im = 2 * re * im + cim;
		re = t;
		i++;
	}
	return i - log(v) / log(4.0);
}

double GetMandelbrotSet(int iterations, double re, double im)
{
	return Escape(iterations, re, im, re, im);
}

double GetJuliaSet(int iterations, double re, double im, double cre, double cim)
{
	return Escape(iterations, re, im, cre, cim);
}
