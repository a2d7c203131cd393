/*
 * Finds the points where lines from an external target point touch a circle, arc, ellipse or
 * sector primitive, and provides a relaxed Newton iteration for quartic polynomials. _f2841_ first
 * moves the cursor point into the primitive's unrotated frame. It then computes the two tangent
 * points on the polar line of target and passes each one through _f2828_ with the same transform
 * arguments. A candidate is appended to intersections only when _f2828_ succeeds and reports a hit
 * at that very point, and the candidate nearer the cursor is returned in hit_point. The flags in
 * options decide whether rotation, scale and offset take part at all.
 */
#pragma warning disable CS0168
namespace GalriVia
{
	public partial class FTComponent : FTObject, System.Collections.IEnumerable
	{
		public partial class ComponentGraphics
		{
			public partial class GraphicsLayer
			{
				public partial struct Primitive
				{
					/// <summary>
					/// Returns false with a default hit_point when target lies strictly inside the
					/// curve, sits at its center, or the primitive is not one of the four round
					/// types; index is not read here. Otherwise it returns true even if neither
					/// tangent point passed _f2828_, so intersections may be left unchanged.
					/// </summary>
					public bool _f2841_(PointD point, PointD target, PointD pref, double rotation, double offset_x, double offset_y, double scale_x, double scale_y, bool check_outside, out PointD hit_point, System.Collections.Generic.List<PointD> intersections, int index, double tolerance, _c12f_ options)
					{
						double	x = point.X;
						double	y = point.Y;
						double	cx = pref.X;
						double	cy = pref.Y;
						// A disabled option collapses to the identity: zero rotation, unit scale,
						// zero offset.
						double	fang = options._f287f_ ? rotation : 0;
						double	xs = options._f287e_ ? scale_x : 1;
						double	ys = options._f287e_ ? scale_y : 1;
						double	offsetX = options._f2880_ ? offset_x : 0;
						double	offsetY = options._f2880_ ? offset_y : 0;
						PointD	r;
						bool	on_edge;
						int		part_index;
						switch (type) {
						case ShapeType.Circle:
						case ShapeType.Arc:
							// 逆时针旋转
							if ((int)(fang * _f2704_) != 0) {
								var abs_x = RotateCoordinate(1, -fang, x - cx - offsetX, y - cy - offsetY) + cx + offsetX;
								var abs_y = RotateCoordinate(0, -fang, x - cx - offsetX, y - cy - offsetY) + cy + offsetY;
								x = abs_x;y = abs_y;
							}

							// The radius uses only the x scale, so the curve stays circular under
							// unequal scale_x and scale_y.
							var center_x = cx + x1 * xs + offsetX;		// 绝对坐标
							var center_y = cy + y1 * ys + offsetY;
							var r1 = this.r1 * xs;

							// 解决步骤:
							// 设线端点为X1,Y1,圆心为X0,Y0则
							// Xq = (X1-X0)
							// Yq = (Y1-Y0)
							var v = new PointD(target.X-center_x, target.Y-center_y);

							var Xq = v.X;	// X1
							var Yq = v.Y;	//Y1

							// 1.Yq==0 从 "Xp=r*r/Xq" 得出
							if (FTCompare.AlmostEqual(Yq, 0)) {
								// A target at the center has no tangent line, so control falls
								// through to return false.
								if (FTCompare.AlmostEqual(Xq, 0))
									break;
								var Xp = (r1*r1)/Xq;
								var f = (r1*r1) - Xp*Xp;
								// f is negative when |Xq| < r, i.e. target inside the circle.
								// Example: r1 = 5, Xq = 10 gives Xp = 2.5, f = 18.75, Yp ≈ 4.33,
								// so the tangent points lie at (2.5, ±4.33) from the center.
								if (!(f >= 0))
									break;
								var Yp = FTCompare.AlmostEqual(f, 0) ? 0.0f : System.Math.Sqrt(f);
								var yp1 = Yp;
								var yp2 = -Yp;
								r = new PointD(Xp + center_x, yp1 + center_y);
								// Whatever _f2828_ writes to hit_point is overwritten below; only
								// its agreement with r decides whether r is collected.
								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options)
										&& FTCompare.AlmostEqual(hit_point, r))
									intersections.Add(r);

								r = new PointD(Xp + center_x, yp2 + center_y);
								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options)
										&& FTCompare.AlmostEqual(hit_point, r))
										intersections.Add(r);

								// Keeps the tangent point nearer the possibly rotated cursor; on a
								// tie yp1 stays.
								var d1 = FTCompare.Distance(new PointD(x, y), new PointD(Xp + center_x, yp2 + center_y));
								var d2 = FTCompare.Distance(new PointD(x, y), new PointD(Xp + center_x, yp1 + center_y));
								if (d1<d2)
									yp1 = yp2;

								hit_point = new PointD(Xp + center_x, yp1 + center_y);
								return true;
							}

							// 2.一般情况
							// 先计算1元2次方程的解 Ax^2+Bx+C=0, x=[-B+-(sqrt(B*B-4*A*C))]/2*A
							// A=Yq*Yq+Xq*Xq, B=-2*r*r*Xq, C=r*r*(r*r-Yq*Yq)
							var d = -r1*r1*Yq*Yq + Yq*Yq*Yq*Yq + Xq*Xq*Yq*Yq;
							if (d >= 0) {
								// With delta = 2*sqrt(d) the roots reduce to r*(2*Xq*r -/+
								// delta)/(2*A). Example: r1 = 5, Xq = 0, Yq = 10 gives d = 7500,
								// delta ≈ 173.2, Ps ≈ -4.33, Pt = 2.5 and Ps2 ≈ 4.33.
								double delta = FTCompare.AlmostEqual(d, 0.0f) ? 0.0f : 2 * System.Math.Sqrt(d);
								var Ps = r1 * (2 * Xq * r1 - delta) / (2 * (Yq * Yq + Xq * Xq));
								// Pt is read back from the polar line; Yq is nonzero here because
								// the near-zero case has already returned or broken out.
								var Pt = (r1*r1 - Ps*Xq)/Yq;

								r = new PointD(Ps + center_x, Pt + center_y);

								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options)
										&& FTCompare.AlmostEqual(hit_point, r))
									intersections.Add(r);

								var Ps2 = r1 * (2 * Xq * r1 + delta) / (2 * (Yq * Yq + Xq * Xq));
								var Pt2 = (r1*r1 - Ps2*Xq)/Yq;

								r = new PointD(Ps2 + center_x, Pt2 + center_y);

								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options)
										&& FTCompare.AlmostEqual(hit_point, r))
									intersections.Add(r);

								var d1 = FTCompare.Distance(new PointD(x, y), new PointD(Ps2 + center_x, Pt2 + center_y));
								var d2 = FTCompare.Distance(new PointD(x, y), new PointD(Ps + center_x, Pt + center_y));

								if (d1<d2) {
									Ps = Ps2;
									Pt = Pt2;
								}
								hit_point = new PointD(Ps + center_x, Pt + center_y);
								return true;
							}
							break;
						case ShapeType.Ellipse:
						case ShapeType.Sector:
							// 逆时针旋转
							if ((int)(fang * _f2704_) != 0) {
								var abs_x = RotateCoordinate(1, -fang, x - cx - offsetX, y - cy - offsetY) + cx + offsetX;
								var abs_y = RotateCoordinate(0, -fang, x - cx - offsetX, y - cy - offsetY) + cy + offsetY;
								x = abs_x;y = abs_y;
							}

							// The ellipse has its own rotation Rotation about its center. The
							// cursor and target are turned into the ellipse's axis-aligned frame,
							// and the results are rotated back by +Rotation before use.
							if ((int)(Rotation * _f2704_) != 0) {
								var abs_x = RotateCoordinate(1, -Rotation, x - cx - x1 - offsetX, y - cy - y1 - offsetY) + cx + x1 + offsetX;
								var abs_y = RotateCoordinate(0, -Rotation, x - cx - x1 - offsetX, y - cy - y1 - offsetY) + cy + y1 + offsetY;
								x = abs_x;y = abs_y;

								var trel_x = RotateCoordinate(1, -Rotation, target.X - cx - x1 - offsetX, target.Y - cy - y1 - offsetY) + cx + x1 + offsetX;
								var trel_y = RotateCoordinate(0, -Rotation, target.X - cx - x1 - offsetX, target.Y - cy - y1 - offsetY) + cy + y1 + offsetY;
								target.X = trel_x;target.Y = trel_y;
							}

							// The semi-axes are r1 scaled by xs along x and _f2797_ scaled by ys
							// along y.
							var x11 = cx + x1 * xs + offsetX;		// 绝对坐标
							var y11 = cy + y1 * ys + offsetY;
							var r11 = this.r1 * xs;
							var r22 = this._f2797_ * ys;

							var v1 = new PointD(target.X-x11, target.Y-y11);

							var Xq1 = v1.X;	// X1
							var Yq1 = v1.Y;	//Y1

							// 1.Yq==0 从 "Xp=r1*r1/Xq" 得出
							if (FTCompare.AlmostEqual(Yq1, 0)) {
								if (FTCompare.AlmostEqual(Xq1, 0))
									break;
								var Xp = (r11*r11)/Xq1;
								var f = Xq1*Xq1 - (r11*r11);
								// f is negative when |Xq1| is below the x semi-axis, i.e. target
								// inside. Example: a = 4, b = 2, Xq1 = 8 gives Xp = 2, f = 48, Yp
								// = 2*sqrt(48)/8 ≈ 1.73, a point with 4/16 + 3/4 = 1.
								if (!(f >= 0))
									break;
								var Yp = FTCompare.AlmostEqual(f, 0) ? 0.0f : r22*System.Math.Sqrt(f)/Xq1;
								var yp1 = Yp;
								var yp2 = -Yp;
								var xp = Xp;
								var yp1_ = yp1;
								var xp2 = xp;
								var yp2_ = yp2;
								// Candidates are turned back by +Rotation only for the _f2828_
								// test; Xp, yp1 and yp2 keep their axis-frame values for the
								// distance comparison below.
								if ((int)(Rotation * _f2704_) != 0) {
									var abs_x = RotateCoordinate(1, Rotation, xp, yp1_);
									var abs_y = RotateCoordinate(0, Rotation, xp, yp1_);
									xp = abs_x;yp1_ = abs_y;
								}
								r = new PointD(xp + x11, yp1_ + y11);

								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options) && FTCompare.AlmostEqual(hit_point, r)) intersections.Add(r);

								if ((int)(Rotation * _f2704_) != 0) {
									var abs_x = RotateCoordinate(1, Rotation, xp2, yp2_);
									var abs_y = RotateCoordinate(0, Rotation, xp2, yp2_);
									xp2 = abs_x;yp2_ = abs_y;
								}
								r = new PointD(xp2 + x11, yp2_ + y11);
								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options) && FTCompare.AlmostEqual(hit_point, r)) intersections.Add(r);

								// Distances are taken in the axis frame, where the cursor was also
								// placed, and only the winner is rotated back.
								var d1 = FTCompare.Distance(new PointD(x, y), new PointD(Xp + x11, yp2 + y11));
								var d2 = FTCompare.Distance(new PointD(x, y), new PointD(Xp + x11, yp1 + y11));
								if (d1<d2)
									yp1 = yp2;

								var xr = Xp;
								var yr = yp1;
								if ((int)(Rotation * _f2704_) != 0) {
									var abs_x = RotateCoordinate(1, Rotation, xr, yr);
									var abs_y = RotateCoordinate(0, Rotation, xr, yr);
									xr = abs_x;yr = abs_y;
								}
								hit_point = new PointD(xr + x11, yr + y11);
								return true;
							}

							// 2.一般情况
							var d11 = -r11*r11*Yq1*Yq1*r22*r22 + Yq1*Yq1*r11*r11*Yq1*Yq1 + Xq1*Xq1*r22*r22*Yq1*Yq1;
							if (d11 >= 0) {
								double delta = FTCompare.AlmostEqual(d11, 0.0f) ? 0.0f : 2 * System.Math.Sqrt(d11);
								// Ps and Ps2 are the roots after substituting the polar line into
								// the ellipse, and Pt and Pt2 are read back along that line.
								// Example: a = 4, b = 2, Xq1 = 0, Yq1 = 4 gives d11 = 3072, Ps ≈
								// -3.46, Pt = 1 and Ps2 ≈ 3.46.
								var Ps = r11*r11*(2*r22*r22*Xq1-delta)/(2*(Yq1*Yq1*r11*r11+r22*r22*Xq1*Xq1));
								var Pt = r22*r22*(1-Ps*Xq1/(r11*r11))/Yq1;

								var Ps2 = r11*r11*(2*r22*r22*Xq1+delta)/(2*(Yq1*Yq1*r11*r11+r22*r22*Xq1*Xq1));
								var Pt2 = r22*r22*(1-Ps2*Xq1/(r11*r11))/Yq1;


								var xr = Ps;
								var yr = Pt;
								var xr2 = Ps2;
								var yr2 = Pt2;
								if ((int)(Rotation * _f2704_) != 0) {
									var abs_x = RotateCoordinate(1, Rotation, xr, yr);
									var abs_y = RotateCoordinate(0, Rotation, xr, yr);
									xr = abs_x;yr = abs_y;
								}
								r = new PointD(xr + x11, yr + y11);

								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options) && FTCompare.AlmostEqual(hit_point, r)) intersections.Add(r);

								if ((int)(Rotation * _f2704_) != 0) {
									var abs_x = RotateCoordinate(1, Rotation, xr2, yr2);
									var abs_y = RotateCoordinate(0, Rotation, xr2, yr2);
									xr2 = abs_x;yr2 = abs_y;
								}
								r = new PointD(xr2 + x11, yr2 + y11);
								if (_f2828_(r, pref, rotation, offset_x, offset_y, scale_x, scale_y, check_outside, out hit_point, out on_edge, out part_index, tolerance, options) && FTCompare.AlmostEqual(hit_point, r)) intersections.Add(r);

								var d1 = FTCompare.Distance(new PointD(x, y), new PointD(Ps2 + x11, Pt2 + y11));
								var d2 = FTCompare.Distance(new PointD(x, y), new PointD(Ps + x11, Pt + y11));

								if (d1<d2) {
									Ps = Ps2;
									Pt = Pt2;
								}
								// Rotating back comes after the choice, so the comparison above
								// stays in the axis frame.
								if ((int)(Rotation * _f2704_) != 0) {
									var abs_x = RotateCoordinate(1, Rotation, Ps, Pt);
									var abs_y = RotateCoordinate(0, Rotation, Ps, Pt);
									Ps = abs_x;Pt = abs_y;
								}
								hit_point = new PointD(Ps + x11, Pt + y11);
								return true;
							}
							break;
						}
						// Reached when target is inside the curve, at its center, or the type is
						// not handled.
						hit_point = new PointD();
						return false;
					}
					/// <summary>
					/// Moves x toward a root of a4*x^4 + a3*x^3 + a2*x^2 + a1*x + a0 by Newton
					/// steps scaled by relax, evaluating both the polynomial and its derivative in
					/// Horner form. On convergence max_iterations receives the number of steps
					/// taken. If |f| never drops below epsilon, max_iterations keeps its input
					/// value and the last iterate is returned.
					/// </summary>
					private double _f2842_(double x, double a4, double a3, double a2, double a1, double a0, double relax, ref int max_iterations, double epsilon)
					{
						// Derivative coefficients 4*a4, 3*a3 and 2*a2, with a1 as its constant
						// term.
						double	fd3x2 = 4*a4, fd2x2 = 3*a3, fdx2 = 2*a2;
						for (int i = 0; i < max_iterations; i++) {
							// X[i] = X[i-1]-f(X[i-1])/(f'(X[i-1]))
							var ret = x*(x*(x*(a4*x+a3)+a2)+a1)+a0;		// f(X[i-1])
							if (System.Math.Abs(ret) < epsilon) {
								// Records the number of updates already made, so a start value
								// already within epsilon yields 0.
								max_iterations = i;
								break;
							}
							// Example for x*x - 4 (a2 = 1, a0 = -4), relax = 1, start x = 1: f =
							// -3 and f' = 2, so x becomes 2.5; then f = 2.25 and f' = 5, so x
							// becomes 2.05, approaching 2.
							x -= relax*ret/(x*(x*(fd3x2*x+fd2x2)+fdx2)+a1);	// f'(X[i-1])
						}
						return x;
					}
				}
			}
		}
	}
}
#pragma warning restore CS0168
