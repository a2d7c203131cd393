using System;
using GalriVia;
using System.Diagnostics;

namespace GalriVia
{
	public class _c1b1_
	{
		//-------------------------------------------------------------------------

		private static double D_EPS;
		private static bool eps_not_calc = true;
		/// <summary>
		/// FLOATSMALL is eps squared and REDUCE is the square root of eps; they are set when the
		/// type is initialized, and epsu computes eps on its first call.
		/// </summary>
		private static double FLOATSMALL = epsu() * epsu();
		private static double REDUCE = sqrt(epsu());

		private static double epsu()
		{
			// Function to generate D_EPS
			if (eps_not_calc)
			{
				D_EPS = 1.0;
				// Halves until adding 1.0 has no effect, then doubles back once, giving the
				// machine epsilon of about 2.2e-16 for double.
				while ((D_EPS + 1.0) > 1.0) // Addition real+1 should result in real itself 
					// if identical D_EPS is "almost 0"
					D_EPS *= 0.5;
				D_EPS *= 2.0;  // resulting value is the smallest
				// representable real-typed number
				// not equal 0
				eps_not_calc = false;
			}// if not calculated yet
			return D_EPS;
		}

		// Use sqrt & abs & min & max so that we can shorten our
		// equations
		private static double sqrt(double x)
		{
			return (Math.Sqrt(x));
		}

		private static double abs2(double A, double B)
		{
			return (abs(A) + abs(B));
		}

		// Absolute magnitude for complex number
		private static double abs(double x)
		{
			return Math.Abs(x);
		}

		private static double min(double x, double y)
		{
			return Math.Min(x, y);
		}

		private static double max(double x, double y)
		{
			return Math.Max(x, y);
		}

		private static double power(double a, double b)
		{
			return Math.Pow(a, b);
		}

		/// <summary>
		/// Evaluates the polynomial by Horner's rule over the coefficients iu..n-1 plus the leading
		/// coefficient zren, at a real or complex x.
		/// </summary>
		private static void PolyVal(int n, int iu, double[] zre, double zren,
				 double xre, double xim, out double fre, out double fim)
		{
			// Finds the value of the polynomial F (0..N-1)
			// ON INPUT:
			//   N    - degree of the polynomial
			//   IU   - Calc value of polynomial fro IU..N-1
			//   ZRE  -  array to hold real coefficients of polynomial ZRE(0..n)
			//   ZREN - leading coefficients of polynomial
			//   XRE  - real part of x to calc F(XRE,XIM)
			//   XIM  - imaginary part to calc F(XRE,XIM)
			// ON OUTPUT:
			//   FRE  - real part of F(XRE,XIM)
			//   FIM  - imaginary part of F(XRE,XIM)
			//   ZRE, ZREN & N are unchanged
			int i;
			double re, im;

			fre = zren;
			fim = 0.0;

			if (xim == 0.0) // simple complex multay if no imaginary
			{
				// With a zero imaginary part, the result stays real.
				for (i = n; i > iu; )
					fre = fre * xre + zre[--i];
			}
			else
			{
				for (i = n; i > iu; )
				{
					re = fre;
					--i;
					fre = re * xre - fim * xim + zre[i];
					fim = re * xim + xre * fim;
				}
			}
		} // PolyVal


		private static void NewtonInterationStep(double r, double i, double p, double q,
			 double re, double im, out double tr, out double ti)
		{
			// Solves the complex quadratic A*x^2 + B*x + C = 0 for the root of
			// smallest magnitude, x = 2C / (-B -+ sqrt(B^2 - 4AC))
			// ON INPUT:
			//   R,I    - real and imaginary part of A
			//   P,Q    - real and imaginary part of B
			//   RE,IM  - real and imaginary part of C
			// ON OUTPUT:
			//   TR,TI  - real and imaginary part of the root
			double a, b, c, d, e;
			a = p * p - q * q;
			b = 2.0 * p * q;
			c = r * re - i * im;
			d = r * im + i * re;
			// Builds the discriminant B^2 - 4AC in complex form as (a, b).
			a -= 4.0 * c;
			b -= 4.0 * d;
			e = sqrt(a * a + b * b);
			c = e + a;
			if (c > 0.0)
				c = sqrt(c * 0.5);
			else
				c = 0.0;
			d = e - a;
			if (d > 0.0)
				d = sqrt(d * 0.5);
			else
				d = 0.0;
			// Picks the sign of the imaginary part of the square root so it matches the sign of b.
			if (b < 0.0)
				d = -d;
			// Flips the root so that -B - sqrt is the larger denominator; this keeps the result
			// small and avoids cancellation.
			e = c * p + d * q;
			if (e > 0.0)
			{
				c = -c;
				d = -d;
			}
			a = c - p;
			b = d - q;
			e = a * a + b * b;
			// A zero denominator returns a step of 0 instead of dividing by zero.
			if (e == 0.0)
			{
				tr = 0.0;
				ti = 0.0;
			}
			else
			{
				tr = 2.0 * (re * a + im * b) / e;
				ti = 2.0 * (im * a - re * b) / e;
			}
		} // NewtonInterationStep


		/// <summary>
		/// zreal and zimag must hold at least n entries and a must hold n+1. The coefficients are
		/// deflated in zreal, which is also overwritten with the roots.
		/// </summary>
		private static int _f30e0_(int n, double[] a, int scaleit,
		ref double[] zreal, ref double[] zimag, double START, int ITERMAX)
		{
			// Finds all roots of the polynomial A(0..N) of degree N by Muller's
			// method, with optional scaling.
			// Function result is 0 if O.K., 1 if the input is invalid
			// or 2 if ITERMAX is exceeded.
			// ON INPUT:
			//   N        - degree of the polynomial
			//   A(0..N)  - coefficients of the polynomial, A(N) is the leading one
			//   scaleit  - if not 0 the polynomial is scaled to improve convergence
			//   START    - starting value of the iteration if scaleit is 0
			//   ITERMAX  - maximum number of iterations per root
			// ON OUTPUT:
			//   ZREAL, ZIMAG - real and imaginary parts of the roots

			double BRENTSMALL = epsu();
			int i, index, ITER;
			double temp, FACTOR = 0, ee, hh, aa;

			// initialize values
			if (zreal == null || zimag == null || a == null)
				return 1;

			for (i = 0; i < n; i++)
			{
				zreal[i] = a[i];
				zimag[i] = 0;
			}

			// A zero leading coefficient or a degree of 0 or less returns 1, even though the
			// arrays have already been partly filled.
			if (n <= 0 || (abs(a[n]) <= 0))
				return 1;

			if (scaleit != 0)
			{
				// scaling (if set) is done here...
				ee = abs(a[n]);
				for (i = 0; i < n; i++)
				{
					if (zreal[i] != 0)
					{
						zreal[i] = zreal[i] / ee;
						// FACTOR becomes the largest |a_i/a_n|^(1/(n-i)), which bounds the root
						// magnitudes; for x^2 - 4 it is 2.
						temp = power(abs(zreal[i]), (1.0 / (double)(n - i)));
						FACTOR = max(FACTOR, temp);
					}
				}
				aa = a[n] / ee;

				if (FACTOR != 1 && FACTOR != 0)
				{
					hh = 1.0;
					// Dividing a_i by FACTOR^(n-i) scales the roots to about unit size. The roots
					// are multiplied by FACTOR again when they are stored.
					for (i = n - 1; i >= 0; i--)
					{
						hh *= FACTOR;
						zreal[i] /= hh;
					}
				}
			}
			else
			{
				// do not scale.
				FACTOR = 1.0;
				aa = a[n]; // original value is real(n)
			}

			// ...........................................................

			index = 0;

			while (true)
			{
				// low order coefficients that are almost 0 give roots at 0
				while (abs(zreal[index]) < FLOATSMALL)
				{
					zreal[index] = zimag[index] = 0;
					index++;
					// Stops one short so that at least a linear term remains to be solved.
					if (index >= n - 1)
						break;
				}

				if (index >= n - 1)
				{
					// only a linear term is left
					zreal[n - 1] *= -FACTOR / aa;
					zimag[n - 1] = 0;
					return 0;
				}

				double START_1;// first initialization of START
				if (scaleit != 0)
				{ // if scaleit then we calc the largest term in  magnitude
					START_1 = 0;
					for (i = n - 1; i >= index; i--)
						START_1 = max(START_1, abs(zreal[i]));
					// The start is the largest remaining coefficient divided by 128.
					START_1 /= 128.0;
				}
				else
				{
					START_1 = START;
				}

				ITER = 0;

				// three approximations X0, X1, X2 (real and imaginary part)
				double X0 = -START_1, X0I = 0.0;
				double X1 = START_1, X1I = 0.0;
				double X2 = 0.0, X2I = 0.0;
				double H1 = X1 - X0, H1I = 0.0;
				double H2 = X2 - X1, H2I = 0.0;

				// polynomial values at X0, X1, X2
				double F0 = aa, F0I = 0.0;
				double F1 = F0, F1I = 0.0;
				for (i = n; i > index; )
				{
					--i;
					F0 = F0 * X0 + zreal[i];
					F1 = F1 * X1 + zreal[i];
				}
				double F2 = zreal[index], F2I = 0.0;

				// divided difference f[X0,X1]
				double D01 = (F1 - F0) / H1, D01I = 0.0;

				do
				{
					// If a starting point already evaluates to almost zero, that point is accepted
					// as the root.
					if (abs2(F0, F0I) < FLOATSMALL || abs2(F1, F1I) < FLOATSMALL)
					{
						if (abs2(F1, F1I) < abs2(F0, F0I))
						{
							X0 = X1; X0I = X1I;
							F0 = F1; F0I = F1I;
						}
						X1 = X0; X1I = X0I;
						X2 = X0; X2I = X0I;
						F2 = F0; F2I = F0I;
						break;
					}

					// divided difference f[X1,X2]
					double DEN = H2 * H2 + H2I * H2I;
					double DR = F2 - F1;
					double DI = F2I - F1I;
					double D12 = (DR * H2 + DI * H2I) / DEN;
					double D12I = (DI * H2 - DR * H2I) / DEN;

					// coefficients of the interpolating parabola
					DR = D12 - D01;
					DI = D12I - D01I;
					double SR = H1 + H2;
					double SI = H1I + H2I;
					DEN = SR * SR + SI * SI;
					double A = (DR * SR + DI * SI) / DEN;
					double AI = (DI * SR - DR * SI) / DEN;
					double B = H2 * A - H2I * AI + D12;
					double BI = H2 * AI + H2I * A + D12I;

					H1 = H2; H1I = H2I;
					// When the parabola degenerates, a fixed step of 0.5 is used instead.
					if (A != 0.0 || AI != 0.0 || B != 0.0 || BI != 0.0)
						NewtonInterationStep(A, AI, B, BI, F2, F2I, out H2, out H2I);
					else
					{
						H2 = 0.5; H2I = 0.0;
					}

					X1 = X2; X1I = X2I;
					X2 += H2; X2I += H2I;
					F1 = F2; F1I = F2I;
					D01 = D12; D01I = D12I;
					PolyVal(n, index, zreal, aa, X2, X2I, out F2, out F2I);

					// halve the step while the value grows too much
					int cntr = 0;
					// Halves the step up to 11 times while |f| grows more than n times, to damp
					// divergence.
					while (abs2(F2, F2I) > n * abs2(F1, F1I))
					{
						if (cntr > 10)
							break;
						cntr++;
						H2 *= 0.5;
						H2I *= 0.5;
						X2 -= H2;
						X2I -= H2I;
						PolyVal(n, index, zreal, aa, X2, X2I, out F2, out F2I);
					}

					ITER++;
					// Returns 2 without resetting the output, so any roots found so far remain
					// mixed with coefficients.
					if (ITER > ITERMAX)
					{
						return 2;                   // too many iterations
					}
				} while (abs2(F2, F2I) > FLOATSMALL && abs2(H2, H2I) > BRENTSMALL * abs2(X2, X2I));

				// chose the closest one of the last two approximations
				if (abs2(F1, F1I) < abs2(F2, F2I))
				{
					X2 = X1;
					X2I = X1I;
				}

				// If the imaginary part is above sqrt(eps) times the real part, the root is
				// treated as a conjugate pair, deflated by a quadratic, and both roots are stored.
				if (abs(X2I) > REDUCE * abs(X2))
				{
					// complex pair: divide by the quadratic factor
					temp = X2 + X2;
					double QT = -X2 * X2 - X2I * X2I;
					zreal[n - 1] += temp * aa;
					zreal[n - 2] += temp * zreal[n - 1] + QT * aa;

					for (i = n - 3; i > index + 1; i--)
						zreal[i] += temp * zreal[i + 1] + QT * zreal[i + 2];

					X2 *= FACTOR;
					X2I *= FACTOR;

					zreal[index + 1] = X2; zimag[index + 1] = X2I;
					zreal[index] = X2; zimag[index] = -X2I;
					index += 2;
				}
				else
				{
					// we have one real root.
					zreal[n - 1] += aa * X2;
					for (i = n - 2; i > index; i--)
						zreal[i] += zreal[i + 1] * X2;
					zreal[index] = X2 * FACTOR;
					zimag[index] = 0;
					index++;
				}

				// go back and see if we have tried all terms.. 
				if (index >= n)
					return 0; // SUCCESS..
			}
		}// _f30e0_

		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------
		//-------------------------------------------------------------------------


		public static int _f30e0_(int n, double[] a, ref double[] zreal, ref double[] zimag)
		{
			// No scaling, starting value 0.125, and at most 500 iterations per root.
			return _f30e0_(n, a, 0, ref zreal, ref zimag, 0.125, 500);
		}
		// Compute the point of intersection of a 2 segments.
		public static PointD _f30e1_(Segment l1, Segment l2)
		{
			try
			{
				// Vertical segments are handled separately to avoid an infinite slope. Two
				// vertical segments give the default point.
				if (FTCompare.AlmostEqual(l1.p2.X, l1.p1.X))
				{
					if (FTCompare.AlmostEqual(l2.p2.X, l2.p1.X))
						return new PointD();

					double x1, y1, x2, y2;
					double m1, m2, c1, c2;
					x1 = l1.p2.X;
					m2 = (l2.p2.Y - l2.p1.Y) / (l2.p2.X - l2.p1.X);
					c2 = l2.p1.Y - l2.p1.X * m2;

					x2 = x1; // its per def.
					y2 = x1 * m2 + c2;
					return new PointD(x2, y2);
				}
				else if (FTCompare.AlmostEqual(l2.p2.X, l2.p1.X))
				{
					double x1, y1, x2, y2;
					double m1, m2, c1, c2;
					x2 = l2.p2.X;
					m1 = (l1.p2.Y - l1.p1.Y) / (l1.p2.X - l1.p1.X);
					c1 = l1.p1.Y - l1.p1.X * m1;

					x1 = x2;//per def.
					y1 = x2 * m1 + c1;
					return new PointD(x1, y1);
				}
				else
				{
					double x1, y1, x2, y2;
					double m1, m2, c1, c2;
					m1 = (l1.p2.Y - l1.p1.Y) / (l1.p2.X - l1.p1.X);
					m2 = (l2.p2.Y - l2.p1.Y) / (l2.p2.X - l2.p1.X);
					c1 = l1.p1.Y - l1.p1.X * m1;
					c2 = l2.p1.Y - l2.p1.X * m2;

					// Parallel lines have no single intersection and return the default point. The
					// ends of the segments are not checked, so the result is where the infinite
					// lines meet.
					if (Math.Abs(m1 - m2) < 1e-16)
					{
						Debug.Assert(false);
						return new PointD();
					}

					x1 = (c2 - c1) / (m1 - m2);
					y1 = x1 * m1 + c1;
					return new PointD(x1, y1);
				}
			}
			catch
			{
				Debug.Assert(false);
			}
			return new PointD();
		}

		// Returns :
		//  0 : no intersection
		//  1 : a single intersection
		//  2 : two intersection points
		// Intersect line and center with radius
		public static int _f30e1_(Segment line, PointD center, double radius, out PointD pi1, out PointD pi2)
		{
			pi1 = pi2 = new PointD();

			try
			{
				double cx = center.X;
				double cy = center.Y;

				double A = (line.p1.Y - line.p2.Y);
				double B = (line.p2.X - line.p1.X);
				// The line is written as A*x + B*y = C, and a is its signed offset from the
				// centre.
				double C = line.p2.X * line.p1.Y - line.p1.X * line.p2.Y;

				double a = C - A * cx - B * cy;


				double disc = radius * radius * (A * A + B * B) - a * a;

				// disc small -> region between two intersects

				// If disc is less than zero there are
				// no intersections:
				if (disc < 0.0)
					return 0;
				else if (disc < 1e-08)
				{
					double xl =
						cx +
						(A *
							(a)) /
						(A * A + B * B);
					double yl =
						cy +
						(B *
						(a)) /
						(A * A + B * B);
					pi1 = pi2  =
							new PointD(xl, yl);

					if (!(line.Contains(pi1, 0.001)))
						return 0;

					return 1;
				}

				double discSqrt = Math.Sqrt(disc);

				double x1 = cx + (A * a + B * discSqrt) / (A * A + B * B);
				double y1 = cy + (B * a - A * discSqrt) / (A * A + B * B);
				pi1 = new PointD(x1, y1);

				double x2 = cx + (A * a - B * discSqrt) / (A * A + B * B);
				double y2 = cy + (B * a + A * discSqrt) / (A * A + B * B);
				pi2 = new PointD(x2, y2);

				// Intersections outside the segment are dropped. When only one remains, both
				// outputs hold it.
				if (!line.Contains(pi1, 0.001)) // must be less then EPS for size 1
				{
					if (!line.Contains(pi2, 0.001))
						return 0;
					else
					{
						pi1 = pi2;
						return 1;
					}
				}
				else
				{
					if (!line.Contains(pi2, 0.001))
					{
						pi2 = pi1;
						return 1;
					}
				}
				return 2;
			}
			catch
			{
				Debug.Assert(false);
			}
			return 0;
		}

		public static int _f30e1_(Segment line, PointD center, double rx, double ry, out PointD pi1, out PointD pi2)
		{
			pi1 = new PointD();
			pi2 = new PointD();

			bool b1 = false, b2 = false;

			try
			{
				PointD p1 = line.p1;
				PointD p2 = line.p2;
				PointD p3 = center;

				double a = rx * rx;
				double b = ry * ry;

				double dx = p2.X - p1.X;
				double dy = p2.Y - p1.Y;
				double ex = p1.X - p3.X;
				double ey = p1.Y - p3.Y;

				// Substitutes p1 + t*d into the ellipse equation to get aq*t^2 + 2*bq*t + cq - 1 =
				// 0; only roots with t in [0,1] lie on the segment.
				double aq = dx * dx / a + dy * dy / b;
				double bq = dx * ex / a + dy * ey / b;
				double cq = ex * ex / a + ey * ey / b;

				double disc = bq * bq - aq * (cq - 1);

				if (disc < 0.0)
					return 0;

				double discSqrt = Math.Sqrt(disc);

				double t1 = ((-bq) - discSqrt) / aq;
				double t2 = ((-bq) + discSqrt) / aq;
				double x2;
				double y2;
				if (0.0 <= t1 && t1 <= 1.0)
				{
					x2 = p1.X + dx * t1;
					y2 = p1.Y + dy * t1;
					pi1 = new PointD(x2, y2);
					b1 = line.Contains(pi1, 0.001); // must be less then EPS for size 1
				}

				if (0.0 <= t2 && t2 <= 1.0)
				{
					x2 = p1.X + dx * t2;
					y2 = p1.Y + dy * t2;
					pi2 = new PointD(x2, y2);
					b2 = line.Contains(pi2, 0.001); // must be less then EPS for size 1
				}

				if (b1 == true && b2 == true)
					return 2;
				if (b1 == true && b2 == false)
				{
					pi2 = pi1;
					return 1;
				}
				else if (b1 == false)
				{
					if (b2 == true)
					{
						pi1 = pi2;
						return 1;
					}
				}

				return 0;


			}
			catch
			{
			}
			return 0;
		}

		// Compute the angle in degrees between two segments.
		// The angle between the two segments
		// given by ((x2, y2) - (x1, y1)) and ((x4, y4) - (x3, y3)).
		public static double GetAngleBetween2Lines(Segment la, Segment lb)
		{
			try
			{
				double x1 = la.p1.X;
				double y1 = la.p1.Y;
				double x2 = la.p2.X;
				double y2 = la.p2.Y;

				double dAngle1 = System.Math.Atan2(y2 - y1, x2 - x1);

				double x3 = lb.p1.X;
				double y3 = lb.p1.Y;
				double x4 = lb.p2.X;
				double y4 = lb.p2.Y;
				double dAngle2 = System.Math.Atan2(y4 - y3, x4 - x3);

				// Gives a signed difference in degrees that is not normalized, so the range runs
				// from -360 to 360.
				double retval = (dAngle1 - dAngle2) * 180.0 / Math.PI;
				return retval;
			}
			catch
			{
			}
			return 0;
		}

		/// <summary>
		/// Angles that lie exactly on an axis return 0.
		/// </summary>
		public static int GetAngleQuadrant(double angle)
		{
			while (angle < 0)
				angle += 360;
			while (angle > 360)
				angle -= 360;
			
			if (angle > 0 && angle < 90)
				return 1;
			else if (angle > 90 && angle < 180)
				return 2;
			else if (angle > 180 && angle < 270)
				return 3;
			else if (angle > 270 && angle < 360)
				return 4;

			return 0; // angle lies on an axis
		}

		// if we turn from 350 to 1 it should return 11
		public static double _f30f2_(double start, double end)
		{
			double angle;
			if (end > start)
				angle = end - start;
			else
				angle = (360 - start) + end;

			while (angle < 0.0)
				angle += 360.0;
			while (angle > 360.0)
				angle -= 360.0;
			return angle;
		}

		/// <summary>
		/// Turns a circle angle into the parametric angle on an ellipse with the tangent scaled by
		/// ry/rx. The axis angles 0, 90, 180 and 270 come back unchanged.
		/// </summary>
		public static double _f30f3_(double angle, double rx, double ry)
		{
			try
			{
				if (!FTCompare.IsZero(rx))
				{
					while (angle < 0) angle += 360.0;

					if (angle > 0 && angle < 90)
					{
						double tanValue = Math.Tan(angle * Math.PI / 180);
						tanValue *= ry / rx;
						angle = Math.Atan(tanValue) * 180 / Math.PI;
					}
					else if ((angle > 90 && angle < 180) || (angle > 180 && angle < 270))
					{
						double tanValue = Math.Tan(angle * Math.PI / 180);
						tanValue *= ry / rx;
						// Atan only returns values in (-90, 90), so 180 is added to get back into
						// the second or third quadrant.
						angle = Math.Atan(tanValue) * 180 / Math.PI + 180.0;
					}
					else if (angle > 270 && angle < 360)
					{
						double tanValue = Math.Tan(angle * Math.PI / 180);
						tanValue *= ry / rx;
						angle = Math.Atan(tanValue) * 180 / Math.PI + 360.0;
					}
				}
			}
			catch
			{
			}
			return angle;
		}

	} // class _c1b1_
}
