/*
 * Keeps a circuit drawing's derived connection data in step with its components. It draws
 * automatic straight or stepped lines between aligned free connectors, flags lines leading from
 * components with _f29b4_ set, fills terminal data with the connectors found on each side,
 * refreshes cross-drawing reference texts, and numbers terminals from terminal strips. The static
 * passes take a component list, return that same list, report changes through _f69_ and each
 * touched component's changed field, and stop early when the BackgroundWorker asks for
 * cancellation. The object table _f1389_ is read as mapping an ID to its object and the negated ID
 * to the FTCircuit holding it. _f22b4_ filters terminal links by the _f266e_ objects that _f22ac_
 * creates on lines, so the order of these two calls changes its result.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Windows.Forms;
using System.ComponentModel;

namespace GalriVia
{
	#region Diagram class

	/// <summary> Diagram consists from components, contents drawings of structural parts of the product </summary>
	public partial class FTCircuit 
	{
		#region Отрисовка автоприсоединений

		/// <summary>
		/// Draws automatic lines between pairs of free connectors that share a rounded coordinate,
		/// in one pass per direction, each switched on per medium by its own flag. The *_ver flags
		/// group connectors by X and join them vertically; the *_hor flags group them by Y and join
		/// them horizontally. Returns true if at least one line was created. An exception anywhere
		/// ends the work silently, and lines already made stay in place.
		/// </summary>
		public bool _f4ef_ (
			bool pneu_hor, bool pneu_ver, 
			bool el_hor, bool el_ver,
			bool hyd_hor, bool hyd_ver,
			bool digi_hor, bool digi_ver,
			bool gr_hor, bool gr_ver )
		{
            // Set true only next to a successful Connect, so false means no line was added,
            // including when an exception stopped the work early.
            bool updated = false;
            try
            {
                // Collects the rectangle of each component whose _f2a5b_ is true; these are the
                // obstacles a new line must not cross. Components with _f2a5b_ false are never
                // tested, so a line may pass over them.
                List<RectangleD> areas = new List<RectangleD>();
                RectangleD centr;
                foreach (FTComponent comp in Components)
                    if (comp._f2a5b_)
                    {
                        // Inflate(-2, -2) is applied to the returned rectangle before it is
                        // stored, so the obstacle tests below run against these adjusted areas.
                        centr = comp.GraphProps._f2751_();
                        centr.Inflate(-2, -2);
                        areas.Add(centr);                        
                    }

                // Both passes read element [0] of the sorted copies, so with no obstacle areas at
                // all nothing is drawn, even if connectors line up.
                if (areas.Count >= 1)
                {
                    Dictionary<int, List<FTConnector>> conns;
                    PointD centr2;
                    int c;
                    List<RectangleD> areas_top, areas_bottom;
                    RectangleD crect;
                    List<FTConnector> conns2;
                    int s;
                    FTConnector c1, c2;
                    FTConnector.Pos cp1, cp2;
                    RectangleD rect;
                    bool need;

                    // Для строк

                    if (pneu_ver || el_ver || hyd_ver || digi_ver || gr_ver)
                    {
                        // Keys are connector X rounded to int. The capacity of five connectors per
                        // component is only an initial size; the dictionary grows as needed.
                        conns = new Dictionary<int, List<FTConnector>>(Components.Count * 5);
                        foreach (FTComponent comp in Components)
                        {
                            // A connector is taken only if the _ver flag for its own medium is
                            // set; connectors of other media never enter a bucket, so this pass
                            // joins none of them.
                            foreach (FTConnector conn in comp._f2add_())
                                if (pneu_ver && conn._f1d51_ == FTObject.MediumType.Pneumatic ||
                                    el_ver && conn._f1d51_ == FTObject.MediumType.Electric ||
                                    hyd_ver && conn._f1d51_ == FTObject.MediumType.Hydraulic ||
                                    digi_ver && conn._f1d51_ == FTObject.MediumType.Digital ||
                                    gr_ver && conn._f1d51_ == FTObject.MediumType.Grafcet)
                                {
                                    centr2 = conn.Center;
                                    // Math.Round uses banker's rounding by default: X = 99.6 and X
                                    // = 100.4 both land on key 100, and 100.5 also gives 100,
                                    // while 101.5 gives 102. Connectors in one bucket can
                                    // therefore differ in X by up to about one unit, which is why
                                    // the path code below tests AlmostEqual on X.
                                    c = (int)Math.Round(centr2.X);
                                    if (!conns.ContainsKey(c))
                                        conns.Add(c, new List<FTConnector>());
                                    conns[c].Add(conn);
                                }

                        }

                        // Two copies sorted by different comparers. The loops below break early on
                        // Left for areas_top and on Right for areas_bottom, so they rely on the
                        // order _c114_ and _c115_ produce.
                        areas_top = new List<RectangleD>(areas);
                        areas_bottom = new List<RectangleD>(areas);
                        areas_top.Sort(new _c114_());
                        areas_bottom.Sort(new _c115_());

                        double top_l = areas_top[0].Left;
                        crect = areas_bottom[0];
                        // av1 is the midpoint between areas_top[0].Left and areas_bottom[0].Right,
                        // truncated to int: with 10 and 411 it is 210. A bucket whose X is below
                        // av1 is checked against areas_top, otherwise against areas_bottom.
                        int av1 = (int)((top_l + crect.Right) / 2);

                        foreach (int coord in conns.Keys)
                        {
                            conns2 = conns[coord];
                            // After _c113_ sorts the bucket, only neighbours in that order are
                            // tried, as pairs (s-1, s). A connector is never joined to one two
                            // places away, so with three aligned connectors the outer two are
                            // never paired directly.
                            conns2.Sort(new _c113_());
                            for (s = 1; s < conns2.Count; s++)
                            {
                                // The nested checks below pass only when all of these hold: both
                                // connectors have the same medium; both components have equal
                                // _f2a23_; exactly one of the two components is Selected, which
                                // the two state tests enforce together; neither connector has a
                                // connection; the components differ and _f22a6_ is false for them;
                                // and the two components are not both of type _e133_.
                                c1 = conns2[s - 1];
                                c2 = conns2[s];

                                // Одинаковый тип и подключаются к одному компоненту
                                if (c1._f1d51_ == c2._f1d51_ && c1.component._f2a23_ == c2.component._f2a23_)
                                    // Один из них в выделении
                                    if (c1.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected ||
                                        c2.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                                        // Компоненты не одновременно выделены
                                        if (c1.component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected ||
                                            c2.component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
                                            // Нет отвода
                                            if (c1.connection == null && c2.connection == null)
                                                // Разные компоненты
                                                if (c1.component != c2.component &&
                                                    !_f22a6_(c1.component, c2.component) )
                                                    // Это не клеммы
                                                    if (c1.component.objectType != FTObject.ObjectType._e133_ || c2.component.objectType != FTObject.ObjectType._e133_)
                                                    {
                                                        // c1 precedes c2 in the sorted bucket. The pair is
                                                        // joined only if c1 sits on the Bottom or Center
                                                        // side of its component and c2 on the Top or Center
                                                        // side; every other side combination is left alone.
                                                        cp1 = c1.GetSide();
                                                        cp2 = c2.GetSide();
                                                        if (cp1 == FTConnector.Pos.Bottom || cp1 == FTConnector.Pos.Center)
                                                            if (cp2 == FTConnector.Pos.Top || cp2 == FTConnector.Pos.Center)
                                                            {
                                                                // Вычисляем площадь между компонентами
                                                                rect = new RectangleD(coord - 1, c1.Center.Y + 6, 2, (c2.Center.Y - c1.Center.Y - 12));

                                                                // rect is the 2-unit-wide strip along X = coord,
                                                                // running from 6 units below c1 to 6 units above c2.
                                                                // With c1.Y = 100 and c2.Y = 160 it spans Y 106 to
                                                                // 154. need stays true only if no obstacle area
                                                                // intersects it.
                                                                need = true;
                                                                // Проверяем пересечение с компонентами
                                                                if (coord < av1)
                                                                {
                                                                    // The scan ends at the first area whose Left is past
                                                                    // the strip's right edge. It skips the remaining
                                                                    // areas on the assumption that areas_top runs in
                                                                    // ascending Left order.
                                                                    foreach (RectangleD r in areas_top)
                                                                    {
                                                                        if (r.Left > rect.Right)
                                                                            break;
                                                                        if (r.IntersectsWith(rect))
                                                                        {
                                                                            need = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Mirror of the scan above: it stops at the first
                                                                    // area whose Right is left of the strip, so it
                                                                    // relies on areas_bottom being ordered by descending
                                                                    // Right.
                                                                    foreach (RectangleD r in areas_bottom)
                                                                    {
                                                                        if (r.Right < rect.Left)
                                                                            break;
                                                                        if (r.IntersectsWith(rect))
                                                                        {
                                                                            need = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                if (need)
                                                                {
                                                                    PointD[] pd;
                                                                    // Points are offsets from c1's center. If the two X
                                                                    // values differ, which is possible within one
                                                                    // rounded bucket, the path becomes a step: down half
                                                                    // of dy, across by dx, then down the rest. With dx =
                                                                    // 0.8 and dy = 60 the points are (0,0), (0,30),
                                                                    // (0.8,30), (0.8,60). Otherwise a two-point straight
                                                                    // segment is used.
                                                                    if (!FTCompare.AlmostEqual(c1.Center.X, c2.Center.X))
                                                                    {
                                                                        double dx = c2.Center.X - c1.Center.X;
                                                                        double dy = c2.Center.Y - c1.Center.Y;
                                                                        pd = new PointD[] { new PointD(0, 0),
                                                                                                            new PointD(0, dy / 2),
                                                                                                            new PointD(dx, dy / 2),
                                                                                                            new PointD( dx, dy ) };
                                                                    }
                                                                    else
                                                                        pd = new PointD[] { new PointD(0, 0),
                                                                                                            new PointD(0, c2.Center.Y - c1.Center.Y) };

                                                                    // As in the row pass below, a null result is skipped,
                                                                    // so one failed join does not stop the other columns.
                                                                    FTLine line = c1.Connect(c2, pd, true, true);
                                                                    // Only a real line is processed by _f2697_ and
                                                                    // counted. The component reached through
                                                                    // line.connector is the one marked changed, together
                                                                    // with the method result.
                                                                    if (line != null)
                                                                    {
                                                                        line._f2697_();
                                                                        line.connector.component.changed = updated = true;
                                                                    }
                                                                }
                                                            }
                                                    }
                            }
                        }
                    }

                    // Для колонок

                    if (pneu_hor || el_hor || hyd_hor || digi_hor || gr_hor)
                    {
                        // Same grouping as the X pass, but keyed by Y rounded to int, with the
                        // same rounding behaviour, so a bucket holds connectors on one horizontal
                        // line.
                        conns = new Dictionary<int, List<FTConnector>>(Components.Count * 5);
                        foreach (FTComponent comp in Components)
                        {
                            foreach (FTConnector conn in comp._f2add_())
                                if (pneu_hor && conn._f1d51_ == FTObject.MediumType.Pneumatic ||
                                    el_hor && conn._f1d51_ == FTObject.MediumType.Electric ||
                                    hyd_hor && conn._f1d51_ == FTObject.MediumType.Hydraulic ||
                                    digi_hor && conn._f1d51_ == FTObject.MediumType.Digital ||
                                    gr_hor && conn._f1d51_ == FTObject.MediumType.Grafcet)
                                {
                                    centr2 = conn.Center;
                                    c = (int)Math.Round(centr2.Y);
                                    if (!conns.ContainsKey(c))
                                        conns.Add(c, new List<FTConnector>());
                                    conns[c].Add(conn);
                                }

                        }

                        // Horizontal counterparts of areas_top and areas_bottom. The scans below
                        // break on Top for areas_left and on Bottom for areas_right, so they rely
                        // on the order _c116_ and _c117_ give.
                        List<RectangleD> areas_left = new List<RectangleD>(areas);
                        List<RectangleD> areas_right = new List<RectangleD>(areas);
                        areas_left.Sort(new _c116_());
                        areas_right.Sort(new _c117_());

                        // av2 is the truncated midpoint of areas_left[0].Top and
                        // areas_right[0].Bottom. With 20 and 301 it is 160, and buckets with Y
                        // below it are tested against areas_left.
                        int av2 = (int)((areas_left[0].Top + areas_right[0].Bottom) / 2);

                        foreach (int coord in conns.Keys)
                        {
                            List<FTConnector> list = conns[coord];
                            // Sorted by _c112_; as in the X pass, only neighbours (s-1, s) are
                            // paired.
                            list.Sort(new _c112_());
                            for (s = 1; s < list.Count; s++)
                            {
                                // Same filter as the X pass, except that _f22a6_ is not consulted
                                // here, so this pass can join component pairs that the X pass
                                // skips.
                                c1 = list[s - 1];
                                c2 = list[s];

                                // Одинаковый тип и подключаются к одному компоненту
                                if (c1._f1d51_ == c2._f1d51_ && c1.component._f2a23_ == c2.component._f2a23_)
                                    // Один из них в выделении
                                    if (c1.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected ||
                                        c2.component.GraphProps.state == FTComponent.ComponentGraphics.State.Selected)
                                        // Компоненты не одновременно выделены
                                        if (c1.component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected ||
                                            c2.component.GraphProps.state != FTComponent.ComponentGraphics.State.Selected)
                                            // Нет отвода
                                            if (c1.connection == null && c2.connection == null)
                                                // Разные компоненты
                                                if (c1.component != c2.component)
                                                    // Это не клеммы
                                                    if (c1.component.objectType != FTObject.ObjectType._e133_ || c2.component.objectType != FTObject.ObjectType._e133_)
                                                    {
                                                        // Here c1 must sit on the Right or Center side and
                                                        // c2 on the Left or Center side.
                                                        cp1 = c1.GetSide();
                                                        cp2 = c2.GetSide();
                                                        if (cp1 == FTConnector.Pos.Right || cp1 == FTConnector.Pos.Center)
                                                            if (cp2 == FTConnector.Pos.Left || cp2 == FTConnector.Pos.Center)
                                                            {
                                                                // Вычисляем площадь между компонентами
                                                                rect = new RectangleD(c1.Center.X + 6, (coord - 1), c2.Center.X - c1.Center.X - 12, 2);

                                                                // rect is a 2-unit-high strip along Y = coord,
                                                                // running from 6 units right of c1 to 6 units left
                                                                // of c2. With c1.X = 50 and c2.X = 130 it spans X 56
                                                                // to 124.
                                                                need = true;
                                                                // Проверяем пересечение с компонентами
                                                                if (coord < av2)
                                                                {
                                                                    // Stops at the first area whose Top is greater than
                                                                    // the strip's Bottom, relying on areas_left being
                                                                    // ordered by ascending Top.
                                                                    foreach (RectangleD r in areas_left)
                                                                    {
                                                                        if (r.Top > rect.Bottom)
                                                                            break;
                                                                        if (r.IntersectsWith(rect))
                                                                        {
                                                                            need = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Stops once an area's Bottom is less than the
                                                                    // strip's Top, relying on areas_right being ordered
                                                                    // by descending Bottom.
                                                                    foreach (RectangleD r in areas_right)
                                                                    {
                                                                        if (r.Bottom < rect.Top)
                                                                            break;
                                                                        if (r.IntersectsWith(rect))
                                                                        {
                                                                            need = false;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                if (need)
                                                                {
                                                                    PointD[] pd;
                                                                    // When the Y values differ, the path steps across
                                                                    // half of dx, then by dy, then across the rest. With
                                                                    // dx = 80 and dy = 0.6 the points are (0,0), (40,0),
                                                                    // (40,0.6), (80,0.6).
                                                                    if (!FTCompare.AlmostEqual(c1.Center.Y, c2.Center.Y))
                                                                    {
                                                                        double dx = c2.Center.X - c1.Center.X;
                                                                        double dy = c2.Center.Y - c1.Center.Y;
                                                                        pd = new PointD[] { new PointD(0, 0),
                                                                                                            new PointD(dx / 2, 0),
                                                                                                            new PointD(dx / 2, dy),
                                                                                                            new PointD( dx, dy ) };
                                                                    }
                                                                    else
                                                                        pd = new PointD[] { new PointD(0, 0),
                                                                                                            new PointD(c2.Center.X - c1.Center.X, 0) };

                                                                    // As in the X pass, a null result from Connect is
                                                                    // skipped and the loop moves on to the next pair.
                                                                    FTLine line = c1.Connect(c2, pd, true, true);
                                                                    if (line != null)
                                                                    {
                                                                        line._f2697_();
                                                                        line.connector.component.changed = updated = true;
                                                                    }
                                                                }
                                                            }
                                                    }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached both normally and after a swallowed exception; the value reflects only lines
            // created before that point.
            return updated;
		}
		#endregion Отрисовка автоприсоединений

		#region Отрисовка кабелей

		#region Подсчет кабелей и разводки
		/// <summary> Устанавливает признак для линий, подключённых к кабелям </summary>
		/// <param name="comps">Список компонентов принципиальной схемы</param>
		/// <param name="_f69_">Выставляется флаг изменения в компонентах</param>
		/// <returns>Список компонентов принципиальной схемы</returns>
		public static FTCircuit.ComponentList<FTComponent> _f22ac_ (
            FTCircuit.ComponentList<FTComponent> comps, out bool _f69_,
            BackgroundWorker _f2380_ )
		{
			// Stays false unless a _c125_ object is newly created. Setting or clearing _f266d_ on
			// an existing object is not reported as a change.
			_f69_ = false;
            try
            {
                 // Сброс признаков о том что линия подключена к кабелю
                 // И создание базового объекта данных для линий если его нет
                foreach (FTComponent comp in comps)
                    if (comp.objectType == FTObject.ObjectType._e133_)
                    {
                        // First pass: for each _e133_ component, clears _f266d_ on every line
                        // reached from its connected connectors. The second pass then starts from
                        // a clean state, and any flag it does not set again ends false. Lines
                        // without a _f266e_ object are skipped here.
                        foreach (FTConnector conn in comp)
                            if (conn.connection != null)
                            {
                                // The connector's own line is preferred; when it has none, the
                                // line of the connector at the other end is used.
                                FTLine line = conn.line;
                                if (line == null) line = conn.connection.line;
                                if (line != null && line._f266e_ != null)
                                    line._f266e_._f266d_ = false;
                            }
                    }

                // Установка признака для линий
                foreach (FTComponent comp in comps)
                    if (comp._f29b4_)
                    {
                        // Cancellation is checked once per component with _f29b4_. Returning here
                        // leaves the flags cleared by the first pass only partly set again.
                        if (_f2380_ != null && _f2380_.CancellationPending)
                            return comps;

                        foreach (FTConnector conn in comp)
                            if (conn.connection != null)
                            {
                                // dg starts true for every value of d except 5. Each connector
                                // style then also excludes one specific value (BRW with 6, BRE
                                // with 4, BRN with 2, BRS with 8). Only connectors with dg true
                                // mark their line.
                                int d = conn._f2b13_();
                                bool dg = !(d == 5);
                                if (comp.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.BRW && d == 6) dg = false; else
                                    if (comp.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.BRE && d == 4) dg = false; else
                                        if (comp.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.BRN && d == 2) dg = false; else
                                            if (comp.GraphProps._f10fa_ == FTComponent.ComponentGraphics.ConnectorStyle.BRS && d == 8) dg = false;

                                if (dg)
                                {
                                    FTLine line = conn.line;
                                    if (line == null) line = conn.connection.line;
                                    // Lines whose far end is a Terminal component are not marked,
                                    // even when their connector otherwise qualifies.
                                    if (line != null &&
                                        conn.connection.component.objectType != FTObject.ObjectType.Terminal)
                                    {
                                        // A missing _c125_ is created on demand. This is the only
                                        // change reported through _f69_ and comp.changed in this
                                        // method.
                                        if (line._f266e_ == null)
                                        {
                                            line._f266e_ = new FTLine._c125_();
                                            comp.changed = _f69_ = true;
                                        }
                                        line._f266e_._f266d_ = true;
                                    }
                                }
                            }
                    }
            }
            catch
            {
            }
            // The same list instance that was passed in is returned, whether after a normal end,
            // an early cancellation or a swallowed exception.
            return comps;
		}

		#endregion

		#region Нумерация компонентов

        public FTComponent[] _f22ae_ ()
        {
            FTCircuit.ComponentList<FTComponent> new_comps = new FTCircuit.ComponentList<FTComponent>();
            return new_comps.ToArray();
        }

        public FTComponent[] _f22af_()
        {
            FTCircuit.ComponentList<FTComponent> new_comps = new FTCircuit.ComponentList<FTComponent>();
            return new_comps.ToArray();
        }

		#endregion

		#region Отрисовка присоединений клемм

		/// <summary> Создает и возвращает массив компонентов, отрисовывает присоединения клемм </summary>
        /// <param name="comps">Массив компонентов входной диаграммы</param>
        /// <param name="circ">Диаграмма, для которой рассчитываются присоединения</param>
        /// <param name="prj">Проект</param>
        /// <param name="_f1389_">Дискретное обозначение объектов</param>
        /// <param name="references">Справочные таблицы, привязанные к схеме</param>
        /// <param name="_f171_">Разделение схемы на поля</param>
        /// <param name="_f69_">Признак изменения объектов</param>
		/// <returns>Возвращает массив компонентов (FTComponent[])</returns>
        public static FTCircuit.ComponentList<FTComponent> _f22b4_ ( 
            FTCircuit.ComponentList<FTComponent> comps, FTCircuit circ, FTProject prj,
            Hashtable _f1389_, Hashtable references, PageDivisionData _f171_,
            ref bool _f69_, BackgroundWorker _f2380_ )
        {
            try
            {
                // complete is reused for each terminal and cleared at its start. It is handed to
                // _f229d_ for every connector of that terminal, so what is gathered for one
                // connector is still present while the next is processed.
                Dictionary<long, List<FTConnector>> complete = new Dictionary<long, List<FTConnector>>(comps.Count * 5);
                foreach (FTComponent comp in comps)
                    if (comp.objectType == FTObject.ObjectType.Terminal && comp.Terminal != null)
                    {
                        if (_f2380_ != null && _f2380_.CancellationPending)
                            return comps;

                        complete.Clear();
                        int side = 0;
                        // side tracks which terminal side a connector belongs to and increases
                        // after every connector. Normally the first connector is side 0 and fills
                        // the right-hand fields, and all later ones fill the left-hand fields.
                        // When _f1d71_ is true it starts at -1, so the first connector fills the
                        // left fields, the second the right, and later ones the left again.
                        if (comp.Terminal._f1d71_)   // Является ли этот контакт клемной панелью, то считать только свои присоединения (0) а не соседних (-1)
                            side = -1;

                        // The designation is rebuilt as _f2a81_:designation:level, so values A, 5
                        // and 2 give A:5:2. It is assigned only when different, and this
                        // assignment does not mark the component changed.
                        string designation_to_be = comp.Terminal._f2a81_ + ":" + comp.Terminal.designation + ":" + comp.Terminal.level;
                        if (comp.designation != designation_to_be)
                            comp.designation = designation_to_be;

                        foreach (FTConnector conn in comp)
                        {
                            // delproper stays true when the connector has no connection, or when
                            // no linked connector survives the filter. In either case the end of
                            // this loop clears that side's stored data.
                            bool delproper = true;
                            if (conn.connection != null)
                            {
                                // branches and chain_comps are fresh for each connector and are
                                // passed to _f229d_. The _f104d_ query for NA-medium components
                                // below runs again for every connected connector of every
                                // terminal.
                                Dictionary<string, bool> branches = new Dictionary<string, bool>();   // Разветвлений на этом уровне уже такой есть?
                                Dictionary<string, List<FTComponent>> chain_comps = new Dictionary<string, List<FTComponent>>();   // Список компонентов цепей, что идут от компонента в branches
                                // В начальном уровне заполнять соответствующими компонентами
                                FTComponent[] na_comps = circ._f104d_(FTObject.MediumType.NA, false, -1, prj);
                                
                                // Поиск компонентов неуказанного типа цепи!
                                if (na_comps != null)
                                {
                                    // Groups the returned components by their _f2650_ value for
                                    // FTConst._f2f92_. Components with a null or empty value are
                                    // left out, and components with equal values share one list.
                                    foreach (FTComponent com in na_comps)
                                    {
                                        string type = com._f2650_(FTConst._f2f92_);
                                        if (!string.IsNullOrEmpty(type))
                                        {
                                            List<FTComponent> lst = null;
                                            if (chain_comps.ContainsKey(type))
                                                lst = chain_comps[type];
                                            else
                                                chain_comps.Add(type, lst = new List<FTComponent>(1));
                                            lst.Add(com);
                                        }
                                    }
                                }

                                // _f229d_ collects the connectors reached from conn, using the
                                // shared complete, branches and chain_comps. Its list order
                                // decides which array slot each ID lands in below.
                                List<FTConnector> list = _f229d_(conn, complete, branches, chain_comps, null, true, false, false, true);
                                if (list.Count > 0)
                                {
                                    // Из общих присоединений выносим присоединения с участием любой клеммной панели
                                    try
                                    {
                                        // Keeps a found connector when it has no component, when
                                        // its component is not a Terminal, or when neither conn's
                                        // line nor cn's line carries a _f266e_ object. A link to
                                        // another terminal is therefore dropped as soon as either
                                        // line has _f266e_, which _f22ac_ creates for lines
                                        // leading from components with _f29b4_. A failure inside
                                        // this filter is swallowed and the unfiltered list is
                                        // kept.
                                        List<FTConnector> list2 = new List<FTConnector>(list.Count);
                                        foreach (FTConnector cn in list)
                                            if (cn.component == null || cn.component.objectType != FTObject.ObjectType.Terminal
                                                || ((conn.line == null || conn.line._f266e_ == null) && (cn.line == null || cn.line._f266e_ == null))
                                                )
                                                list2.Add(cn);
                                        list = list2;
                                    }
                                    catch { }
                                }
                                if (list.Count > 0)
                                {
                                    delproper = false;

                                    // Справа определяем с кем соединена клемма
                                    if (side == 0)
                                    {
                                        // The ID array is reallocated only when its length differs
                                        // from the list. A new array starts with zeros, so every
                                        // non-zero ID then counts as a change. Each slot that
                                        // differs from list[i].ID is overwritten and marks the
                                        // terminal changed and sets _f69_.
                                        if (comp.Terminal._f2634_ == null || comp.Terminal._f2634_.Length != list.Count)
                                            comp.Terminal._f2634_ = new long[list.Count];
                                        FTConnector right_conn = null;
                                        for (int i = 0; i < comp.Terminal._f2634_.Length; i++)
                                        {
                                            if (comp.Terminal._f2634_[i] != list[i].ID)
                                            {
                                                comp.changed = _f69_ = true;
                                                comp.Terminal._f2634_[i] = list[i].ID;
                                            }

                                            // Picks the partner in this order. First comes the
                                            // connector whose ID equals the stored _f2630_. A
                                            // single-entry list replaces that match with its only
                                            // element. When neither applies, _f2404_ searches the
                                            // list using the stored reference text _f2633_.
                                            if (comp.Terminal._f2630_ == list[i].ID )
                                                right_conn = list[i];
                                        }
                                        if (list.Count == 1)
                                            right_conn = list[0];
                                        if (right_conn == null && !string.IsNullOrEmpty(comp.Terminal._f2633_))
                                            right_conn = _f2404_(_f1389_, references, comp.Terminal._f2633_, list);
                                        if (right_conn != null)
                                        {
                                            comp.Terminal._f2630_ = right_conn.ID;
                                            comp.Terminal._f262f_ = right_conn.designation;
                                            // -right_conn.ID is looked up to find the drawing that
                                            // holds the partner. A partner in another drawing gets
                                            // its reference text from _f2403_. A partner in this
                                            // drawing gets O + component ID + . + _f2b08_, so
                                            // component 42 with _f2b08_ value 3 gives O42.3.
                                            // Without such an entry only the ID and designation
                                            // are updated.
                                            if (_f1389_.ContainsKey(-right_conn.ID) && _f1389_[-right_conn.ID] is FTCircuit)
                                            {
                                                FTCircuit conn_circ = (FTCircuit)_f1389_[-right_conn.ID];
                                                if (conn_circ != circ)
                                                    comp.Terminal._f2633_ = _f2403_(prj, right_conn, conn_circ);
                                                else
                                                    comp.Terminal._f2633_ = "O" + right_conn.component.ID + "." + right_conn._f2b08_;
                                                // _f2631_ and _f2632_ are taken from the partner's
                                                // drawing: the first from its page division applied
                                                // to the partner component, the second from its
                                                // _f2107_.
                                                comp.Terminal._f2631_ = _f2249_(right_conn.component, conn_circ.PageDivision);
                                                comp.Terminal._f2632_ = conn_circ._f2107_;
                                            }
                                        }
                                    }
                                    else    // С левой стороны присоединения к клемме
                                    {
                                        // Left-hand counterpart of the block above, using _f263a_,
                                        // _f2636_, _f2635_, _f2639_, _f2637_ and _f2638_ under the
                                        // same rules.
                                        if (comp.Terminal._f263a_ == null || comp.Terminal._f263a_.Length != list.Count)
                                            comp.Terminal._f263a_ = new long[list.Count];
                                        FTConnector left_conn = null;
                                        for (int i = 0; i < comp.Terminal._f263a_.Length; i++)
                                        {
                                            if (comp.Terminal._f263a_[i] != list[i].ID)
                                            {
                                                comp.changed = _f69_ = true;
                                                comp.Terminal._f263a_[i] = list[i].ID;
                                            }

                                            if (comp.Terminal._f2636_ == list[i].ID)
                                                left_conn = list[i];
                                        }
                                        if (list.Count == 1)
                                            left_conn = list[0];
                                        if (left_conn == null && !string.IsNullOrEmpty(comp.Terminal._f2639_))
                                            left_conn = _f2404_(_f1389_, references, comp.Terminal._f2639_, list);
                                        if (left_conn != null)
                                        {
                                            comp.Terminal._f2636_ = left_conn.ID;
                                            comp.Terminal._f2635_ = left_conn.designation;
                                            if (_f1389_.ContainsKey(-left_conn.ID) && _f1389_[-left_conn.ID] is FTCircuit)
                                            {
                                                FTCircuit conn_circ = (FTCircuit)_f1389_[-left_conn.ID];
                                                if (conn_circ != circ)
                                                    comp.Terminal._f2639_ = _f2403_(prj, left_conn, conn_circ);
                                                else
                                                    comp.Terminal._f2639_ = "O" + left_conn.component.ID + "." + left_conn._f2b08_;
                                                comp.Terminal._f2637_ = _f2249_(left_conn.component, conn_circ.PageDivision);
                                                comp.Terminal._f2638_ = conn_circ._f2107_;
                                            }
                                        }
                                    }
                                }
                            }

                            // Clearing removes only the ID array and the partner designation of
                            // that side. The stored partner ID and reference text remain, and a
                            // non-empty reference text can still feed _f2404_ on a later call.
                            if (delproper)
                                if (side == 0)
                                {
                                    comp.Terminal._f2634_ = null;
                                    comp.Terminal._f262f_ = null;
                                }
                                else
                                {
                                    comp.Terminal._f263a_ = null;
                                    comp.Terminal._f2635_ = null;
                                }

                            // Incremented for every connector, connected or not, so a side is
                            // assigned by the connector's position in the enumeration.
                            side++;
                        }
                    }
            }
            catch
            {
            }
            // Returns the input list; _f69_ keeps whatever was set before a cancellation or a
            // swallowed exception.
            return comps;
        }

		#endregion

		#region Привязка к схемам

		/// <summary> Устанавливает привязку к схемам </summary>
        /// <param name="comps">Список компонентов схемы</param>
        /// <param name="ref_circ">Нынешняя схема</param>
        /// <param name="prj">Текущий проект</param>
        /// <param name="_f1389_">Дискретное обозначение объектов</param>
        /// <param name="references">Справочные таблицы, привязанные к схеме</param>
        /// <param name="_f69_">Выставляется флаг изменения в компонентах</param>
		public static FTCircuit.ComponentList<FTComponent> _f22b7_ ( 
            FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj,
            Hashtable _f1389_, Hashtable references, ref bool _f69_,
            BackgroundWorker _f2380_ )
		{
            try
            {
                // Only components with AutoDesignation._f2a67_ set are processed, and cancellation
                // is checked before each one.
                foreach (FTComponent comp in comps)
                    if (comp.AutoDesignation._f2a67_)
                    {
                        if (_f2380_ != null && _f2380_.CancellationPending)
                            return comps;

                        // A positive _f801_ present in the table is resolved first. The else
                        // branch runs only when the ID is zero, negative or unknown. When the ID
                        // is known but maps to something other than an FTComponent, nothing
                        // happens.
                        long target_id = comp.AutoDesignation._f801_;
                        if (target_id > 0 && _f1389_.ContainsKey( target_id))
                        {
                            object obj = _f1389_[target_id];
                            if (obj is FTComponent)
                            {
                                FTComponent comp2 = (FTComponent)obj;
                                // The target's drawing is read under the negated ID. The text
                                // built by _f241f_ from both drawings, the project and the
                                // target's designation is stored only when it differs, so an
                                // unchanged link does not mark the component changed.
                                FTCircuit circ2 = (FTCircuit)_f1389_[-target_id];
                                if (circ2 != null)
                                {
                                    string designation = comp2.designation;
                                    string target = _f241f_(ref_circ, prj, comp2, circ2, designation);
                                    if (target != comp.AutoDesignation._f2a5f_)
                                    {
                                        comp.AutoDesignation._f2a5f_ = target;
                                        comp.changed = _f69_ = true;
                                    }
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(comp.AutoDesignation._f2a5f_))
                        {
                            // Fallback by text: the references table is keyed by the stored text
                            // plus the FTConst._f2f84_ suffix. The first listed reference whose
                            // _f4fb_ maps to an FTComponent supplies the new _f801_. This branch
                            // sets neither changed nor _f69_; the text is refreshed from the new
                            // ID on the next call.
                            List<FTObject.ObjectReference> lst = (List<FTObject.ObjectReference>)references[comp.AutoDesignation._f2a5f_ + FTConst._f2f84_];
                            if (lst != null && lst.Count > 0)
                            {
                                foreach (FTObject.ObjectReference item in lst)
                                    if (_f1389_.ContainsKey(item._f4fb_) && _f1389_[item._f4fb_] is FTComponent)
                                    {
                                        FTComponent c2 = (FTComponent)_f1389_[item._f4fb_];
                                        comp.AutoDesignation._f801_ = c2.ID;
                                        break;
                                    }
                            }
                        }
                    }
            }
            catch { }
            return comps;
		}
		/// <summary> Устанавливает привязку ссылки к схемам (если она указана) </summary>
		/// <param name="comps">Список компонентов схемы</param>
		/// <param name="ref_circ">Нынешняя схема</param>
		/// <param name="_f69_">Выставляется флаг изменения в компонентах</param>
		public static FTCircuit.ComponentList<FTComponent> _f22b8_ (
            FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj,
            Hashtable _f1389_, Hashtable references, ref bool _f69_, BackgroundWorker _f2380_ )
		{
            try
            {
                // Unlike _f22b7_, every component is processed, with _f2700_ as the target ID and
                // _f2701_ as the stored text. Cancellation is checked per component.
                foreach (FTComponent comp in comps)
                {
                    if (_f2380_ != null && _f2380_.CancellationPending)
                        return comps;

                    long target_id = comp._f2700_;
                    if (target_id > 0 && _f1389_.ContainsKey( target_id))
                    {
                        object obj = _f1389_[target_id];
                        if (obj is FTComponent)
                        {
                            FTComponent comp2 = (FTComponent)obj;
                            FTCircuit circ2 = (FTCircuit)_f1389_[-target_id];
                            if (circ2 != null)
                            {
                                // The target's designation goes into _f241f_, and the result
                                // replaces _f2701_ only when it differs.
                                string cable = comp2.designation;
                                string target = _f241f_(ref_circ, prj, comp2, circ2, cable);
                                if (target != comp._f2701_)
                                {
                                    comp._f2701_ = target;
                                    comp.changed = _f69_ = true;
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(comp._f2701_))
                    {
                        List<FTObject.ObjectReference> lst = (List<FTObject.ObjectReference>)references[comp._f2701_ + FTConst._f2f84_];
                        if (lst != null && lst.Count > 0)
                        {
                            foreach (FTObject.ObjectReference item in lst)
                                if (_f1389_.ContainsKey(item._f4fb_) && _f1389_[item._f4fb_] is FTComponent)
                                {
                                    FTComponent c2 = (FTComponent)_f1389_[item._f4fb_];
                                    // The fallback takes the first referenced component whose own
                                    // _f2701_ is null, so a component that itself holds a
                                    // reference text is never chosen as a target. As in _f22b7_,
                                    // this branch sets no change flag.
                                    if (c2._f2701_ == null)
                                    { 
                                        comp._f2700_ = c2.ID;
                                        break;
                                    }
                                }
                        }
                    }
                }
            }
            catch { }
            return comps;
		}

		#endregion

		#region Подсчет клеммников и клемм

		/// <summary> Сдвиг номеров клемм вверх, подсчитывает привязку к клеммникам </summary>
		/// <param name="comps">Список компонентов схемы</param>
		/// <param name="ref_circ">Нынешняя схема</param>
		/// <param name="_f5b4_">Проверить привязку даже для схем, с которыми схема связанна по структуре</param>
		/// <param name="prj">Текущий проект</param>
		/// <param name="_f1389_">Таблица обозначений объектов</param>
		/// <param name="_f69_">Выставляется флаг изменения в компонентах</param>
		/// <param name="_ff96_">Список ключевых объектов проекта для подсчета глубины ключевых слов</param>
		public static FTCircuit.ComponentList<FTComponent> _f22ba_ (
            FTCircuit.ComponentList<FTComponent> comps, FTCircuit ref_circ, bool _f5b4_,
            FTProject prj, Hashtable _f1389_, ref bool _f69_,
            SharedResources.LanguageColumn _ff96_, BackgroundWorker _f2380_ )
		{
            try
            {
                // When no table is passed in, one is built from the project if it has ProjectTree,
                // otherwise from this drawing alone.
                if (_f1389_ == null)
                {
                    if (prj != null && prj.ProjectTree != null)
                        _f1389_ = prj._f211c_(ref_circ);
                    else
                        _f1389_ = ref_circ._f211c_();
                }

                // Format and the three values from _f212c_, _f212d_ and _f212e_ of the current
                // drawing. They fill the local strip parameters and are also passed as the last
                // three arguments when terminal texts are built below.
                DesignationFormat format = ref_circ.GetDesignationFormat(prj);
                string circ_d1 = ref_circ._f212c_(prj);
                string circ_d2 = ref_circ._f212d_(prj);
                string circ_d3 = ref_circ._f212e_(prj);

                // Фрагменты для нумерации в схеме
                // FTComponent - компонент TerminalStrip, object[] - параметры для нумерации
                Hashtable strips = new Hashtable();
                // When the project relates this drawing through ProjectTree, strips from every related
                // drawing without _f2009_ are numbered together. Each drawing's format parameters
                // are computed once and shared by its strips.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(ref_circ))
                {
                    foreach (FTCircuit circ2 in prj.ProjectTree )
                        if (!circ2._f2009_)
                        {
                            // Cancellation is checked per related drawing while strips are being
                            // gathered.
                            if (_f2380_ != null && _f2380_.CancellationPending)
                                return comps;

                            if (circ2.Components != null)
                            {
                                object[] circ_params = null;
                                foreach (FTComponent comp in circ2.Components)
                                    if (comp.objectType == FTObject.ObjectType.TerminalStrip)
                                    {
                                        if (circ_params == null)
                                        {
                                            DesignationFormat f3 = circ2.GetDesignationFormat(prj);
                                            string d2 = circ2._f212c_(prj);
                                            string d3 = circ2._f212d_(prj);
                                            string d4 = circ2._f212e_(prj);
                                            circ_params = new object[] { f3, d2, d3, d4 };
                                        }
                                        strips.Add(comp, circ_params);
                                    }
                            }
                        }
                }
                else
                {
                    // Without the ProjectTree relation, only strips from comps are collected, and
                    // all of them share one parameter array built from the current drawing.
                    object[] local_params = new object[] { format, circ_d1, circ_d2, circ_d3 };
                    foreach (FTComponent comp in comps)
                        if (comp.objectType == FTObject.ObjectType.TerminalStrip)
                            strips.Add(comp, local_params);
                }

                // Подсчитываем повторения клемм в клеммниках
                Hashtable list = new Hashtable();
                // list maps each positive entry number _f7c_ to the first strip seen with it;
                // list2 maps a strip ID to the set of numbers that strip repeats. If strip A lists
                // 17 first and strip B lists 17 later, only B gets {17} in list2 and A keeps its
                // entry. A number listed twice in one strip also lands in that strip's set.
                // Entries with _f7c_ of 0 or less are ignored.
                Hashtable list2 = new Hashtable();

                // strips is a Hashtable, whose key order is not defined, so which of two strips
                // sharing a number counts as first is not fixed.
                foreach (FTComponent comp in strips.Keys)
                    if (comp.TerminalStrip != null && comp.TerminalStrip.terminals != null)
                    {
                        foreach (FTComponent._c13b_._c13c_ var in comp.TerminalStrip.terminals)
                            if (var._f7c_ > 0)
                                if (list.ContainsKey(var._f7c_))
                                {
                                    // Добавляем уже готовые совпадения для проверки
                                    if (!list2.ContainsKey(comp.ID))
                                        list2.Add(comp.ID, new Hashtable());
                                    Hashtable dbl = (Hashtable)list2[comp.ID];
                                    if (!dbl.ContainsKey(var._f7c_))
                                        dbl.Add(var._f7c_, true);
                                }
                                else
                                    list[var._f7c_] = comp;
                    }
                // Only strips in comps, the current drawing, are reset, even when the duplicate
                // was found against a strip of another drawing. Every entry whose number is in the
                // strip's set is cleared, including its first occurrence within that strip. _f7c_
                // becomes 0, _f2a87_ true, _f95_ null, and _f2a86_ the entry's 1-based position,
                // so the third entry gets 3.
                Dictionary<long, FTComponent> reset_strips = new Dictionary<long, FTComponent>();
                foreach (FTComponent comp in comps)
                    if (comp.objectType == FTObject.ObjectType.TerminalStrip && comp.TerminalStrip != null && comp.TerminalStrip.terminals != null && list2.ContainsKey(comp.ID))
                    {
                        Hashtable ht2 = (Hashtable)list2[comp.ID];
                        int i = 0;
                        foreach (FTComponent._c13b_._c13c_ var in comp.TerminalStrip.terminals)
                        {
                            i++;
                            if (ht2.ContainsKey(var._f7c_))
                            {
                                var._f7c_ = 0;
                                var._f2a87_ = true;
                                var._f95_ = null;
                                var._f2a86_ = i.ToString();
                                comp.changed = _f69_ = true;
                                // reset_strips records the comps instance by ID, so the terminal
                                // pass below reads this instance, where the cleared entries no
                                // longer carry their old number.
                                reset_strips[comp.ID] = comp;
                            }
                        }
                    }

                // Назначаем клемникам номера клемм и устанавливаем доп. свойство для клемм
                foreach (FTComponent comp0 in comps)
                    if (comp0.objectType == FTObject.ObjectType.Terminal)
                    {
                        foreach (FTComponent comp in strips.Keys)
                        {
                            // comp2 may be swapped for the reset instance from comps, but
                            // strips[comp] below still uses the original key, because comp2 might
                            // not be a key of strips.
                            FTComponent comp2 = comp;
                            if (reset_strips.ContainsKey(comp2.ID))
                                comp2 = reset_strips[comp2.ID];
                            if (comp2.TerminalStrip != null && comp2.TerminalStrip.terminals != null)
                                foreach (FTComponent._c13b_._c13c_ var in comp2.TerminalStrip.terminals)
                                    if (var._f7c_ == comp0.ID)
                                    {
                                        // For the first entry in a strip whose number equals the
                                        // terminal's ID, Terminal data is created if missing and
                                        // then filled from the strip.
                                        if (comp0.Terminal == null)
                                            comp0.Terminal = new FTComponent._c13a_();
                                        comp0.Terminal._f2a81_ = comp2.designation;
                                        // With AutoDesignation._f2a67_ set, the text comes from
                                        // _f2a75_, using the strip drawing's own format and values
                                        // plus the current drawing's circ_d1 to circ_d3. Otherwise
                                        // it is the strip designation.
                                        if (comp2.AutoDesignation._f2a67_)
                                        {
                                            object[] strip_params = (object[])strips[comp];
                                            DesignationFormat strip_format = (DesignationFormat)strip_params[0];
                                            string strip_d1 = (string)strip_params[1];
                                            string strip_d2 = (string)strip_params[2];
                                            string strip_d3 = (string)strip_params[3];
                                            comp0.Terminal._f2a83_ = comp2._f2a75_(strip_format, comp2.AutoDesignation._f2419_, strip_d1, strip_d2, strip_d3, circ_d1, circ_d2, circ_d3);
                                        }
                                        else
                                            comp0.Terminal._f2a83_ = comp2.designation;

                                        comp0.Terminal._f2a84_ = comp2.DKI._f2a94_(_ff96_);

                                        // The FTConst._f2f8c_ attribute is written, and the change
                                        // reported, only when it differs from _f2a83_.
                                        string attr = comp0.GetAttributeValue(FTConst._f2f8c_);
                                        if (attr == null || attr != comp0.Terminal._f2a83_)
                                        {
                                            comp0.SetAttribute(FTConst._f2f8c_, comp0.Terminal._f2a83_, "");
                                            comp0.changed = _f69_ = true;
                                        }
                                        // break leaves only the entry loop, and the remaining
                                        // strips are still scanned. When several strips list the
                                        // same terminal ID, the last one enumerated overwrites the
                                        // fields. A terminal found in no strip keeps its earlier
                                        // Terminal data.
                                        break;
                                    }
                        }
                    }

                // Назначаем указанные таблицам соединений ID описываемых ими клеммников
                foreach (FTComponent comp in comps)
                {
                    // Each table has its own try/catch, so a failure on one table leaves the
                    // others to be processed.
                    try
                    {
                        if (comp.objectType == FTObject.ObjectType.Table &&
                            comp.GraphProps.text_box != null &&
                            comp.GraphProps.text_box.TerminalAssignmentDiagram != null)
                        {
                            FTCircuit._cf7_ tad = comp.GraphProps.text_box.TerminalAssignmentDiagram;
                            // A positive, known _f2098_ refreshes the stored designation _f65a_
                            // from the component; a known ID that is not an FTComponent changes
                            // nothing. Otherwise a non-empty _f65a_ is matched against strip
                            // designations, and the first match supplies the ID. Neither update
                            // sets changed or _f69_.
                            if (tad._f2098_ > 0 && _f1389_.ContainsKey(tad._f2098_))
                            {
                                // Был такой компонент
                                if (_f1389_[tad._f2098_] is FTComponent)
                                    tad._f65a_ = ((FTComponent)_f1389_[tad._f2098_]).designation;
                            }
                            else if (!string.IsNullOrEmpty(tad._f65a_))
                            {
                                // ID был, но не нашли такого компонента, ищем по обозначению
                                foreach (FTComponent comp2 in strips.Keys)
                                    if (comp2.designation == tad._f65a_)
                                    {
                                        tad._f2098_ = comp2.ID;
                                        break;
                                    }
                            }
                        }
                    }
                    catch { }
                }
            }
            catch { }
            // Returns the input list. A _f1389_ table built here because none was passed in is not
            // handed back to the caller.
            return comps;
		}


		#endregion
		#endregion Отрисовка кабелей
	}
	#endregion Diagram class
}
