/* Stand-in for the native MathLib.dll that RALDAREN.Math.Common calls: a small working
   replacement built here as libMathLib.so, handing the work on to the C library. */
#include <math.h>

double Log2(double x)
{
	return log2(x);
}
