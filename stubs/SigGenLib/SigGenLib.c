/* Stand-in for the native SigGenLib.dll that RALDAREN.Math.Signal calls: a small working
   replacement built here as libSigGenLib.so. It sums one tone per generator, with the DC levels,
   the Q channel's phase and amplitude errors and Gaussian noise that each generator names. */
#include <math.h>
#include <stdlib.h>

#pragma pack(push, 4)
typedef struct {
	double freq;         /* Hz */
	double fund_db;      /* tone level */
	double phase_deg;
	double noise_db;     /* rms noise level */
	double idc_db;       /* I DC level */
	double qdc_db;       /* Q DC level */
	double phaseErr_deg; /* added to the Q phase */
	double ampErr_db;    /* added to the Q level */
	double min_db;       /* a term below this level is left out */
} GeneratorParameters;
#pragma pack(pop)

static const double PI = 3.14159265358979323846;

/* amp * 10^(db/20), or 0 when db is below min_db */
static double level(double amp, double db, double min_db)
{
	return db < min_db ? 0.0 : amp * pow(10.0, db / 20.0);
}

static double gaussian(void)
{
	double u1 = (rand() + 1.0) / (RAND_MAX + 2.0);
	double u2 = (rand() + 1.0) / (RAND_MAX + 2.0);
	return sqrt(-2.0 * log(u1)) * cos(2.0 * PI * u2);
}

/* Quantises v to a signed res-bit code over +-amp. */
static double quantise(double v, double amp, short res)
{
	double half = ldexp(1.0, res - 1);
	double step = amp / half;
	double code = floor(v / step + 0.5);
	if (code > half - 1) code = half - 1;
	if (code < -half) code = -half;
	return code * step;
}

int GetSineWave(GeneratorParameters *gen, int gen_count, double *out, int sample_count,
                double fSamp, double amp, short complex_data, short res)
{
	for (int n = 0; n < sample_count; n++) {
		double i_value = 0.0, q_value = 0.0;

		for (int g = 0; g < gen_count; g++) {
			const GeneratorParameters *p = &gen[g];
			double angle = 2.0 * PI * p->freq * n / fSamp;
			double noise = level(amp, p->noise_db, p->min_db);

			i_value += level(amp, p->fund_db, p->min_db) * cos(angle + p->phase_deg * PI / 180.0)
			         + level(amp, p->idc_db, p->min_db);
			q_value += level(amp, p->fund_db + p->ampErr_db, p->min_db)
			             * sin(angle + (p->phase_deg + p->phaseErr_deg) * PI / 180.0)
			         + level(amp, p->qdc_db, p->min_db);
			if (noise > 0.0) {
				i_value += noise * gaussian();
				q_value += noise * gaussian();
			}
		}

		if (res > 0) {
			i_value = quantise(i_value, amp, res);
			q_value = quantise(q_value, amp, res);
		}

		if (complex_data == 1) {
			out[2 * n] = i_value;
			out[2 * n + 1] = q_value;
		} else {
			out[n] = i_value;
		}
	}

	return 0;
}
