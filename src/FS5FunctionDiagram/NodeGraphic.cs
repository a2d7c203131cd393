using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

namespace FS5FunctionDiagram
{
    class NodeGraphic : GraphicObject
    {
        private static double radius = 5.0; 
        private NodeGraphic prevNode = null;
        private NodeGraphic nextNode = null;
        private int state;
        private int step;
        private int index;
        

        #region PROPERTIES

        internal static double Radius { get { return radius; } }
        internal int NodeIndex { get { return index; } set { index = value; } }  
        internal NodeGraphic NextNode { get { return nextNode; } set { nextNode = value; } }
        internal NodeGraphic PrevNode { get { return prevNode; } set { prevNode = value; } }
        internal int State { get { return state; } set { state = value; } }
        internal int Step { get { return step; } set { step = value; } }
        #endregion

        #region Konstruktoren

        //------------------------------------------------------------------
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="x">A fokcsúcs x koordinátája.</param>
        /// <param name="y">A fokcsúcs y koordinátája.</param>
        /// <param name="state">Az állapot indexe, amelyhez a fokcsúcs rendelve van.</param>
        /// <param name="step">Az ütem indexe, amelyhez a fokcsúcs rendelve van.</param>
        /// <param name="dsd">A párhuzamos folyamatábrát tartalmazó DSD objektum.</param>
        internal NodeGraphic(double x, double y, int state, int step, DSD dsd) :
            base(x - radius,y - radius, radius * 2,radius * 2, dsd)
        {
            this.state = state;
            this.step = step;
            Selectable = true;
            Moveable = true;
            Resizable = false;
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Primitív konstruktor.
        /// </summary>
        internal NodeGraphic()
        {
        }
        #endregion

        #region Metódusok

        //------------------------------------------------------------------
        /// <summary>
        /// A fokcsúcs objektum klónozása.
        /// </summary>
        /// <param name="cloneAll">Továbbadódik a gyermek objektumok klónozásához.</param>
        /// <returns>A klón referencia.</returns>
        protected internal override GraphicObject Clone(bool cloneAll)
        {
            try
            {
                // A node already cloned in this pass is returned as is, which also stops endless
                // recursion when sub objects point back to this node.
                if (CloneDic.ContainsKey(this))
                    return CloneDic[this];

                // The constructor subtracts radius from x and y, so the fields are set again below
                // to keep the clone at the exact top-left of the source.
                NodeGraphic node = new NodeGraphic(x, y, state, step, Dsd);

                // Propertik
                node.x = x;
                node.y = y;
                // The constructor may have filled sub objects and primitives; they are cleared so
                // that only the copies added below remain.
                node.subObjects.Clear();
                node.Primitives.Clear();
                node.Moveable = Moveable;
                node.Resizable = Resizable;
                node.Selectable = Selectable;
                // The clone keeps links to the source's neighbours, not to their clones; callers
                // that need a self-contained copy must relink afterwards.
                node.nextNode = nextNode;
                node.prevNode = prevNode;
                node.state = state;
                node.step = step;
                node.index = index;
              
                foreach (GraphicObject g in Subobjects)
                {
                    // A sub object shared with an already cloned object reuses that clone, so
                    // shared children are not duplicated.
                    if (CloneDic.ContainsKey(g))
                        node.addSubObject(CloneDic[g]);
                    else
                    {
                        GraphicObject clone = g.Clone(cloneAll);
                        node.addSubObject(clone);
                    }
                }

                // Registered only after the children are cloned, so a child that refers back to
                // this node during its own cloning does not find it in CloneDic yet.
                CloneDic.Add(this, node);

                return node;
            }
            catch (Exception)
            {
                throw;
            }
        }

        // ha fájlból olvasunk be
        protected internal override bool readFromFile(byte[] data, out int id, ref int index, out Boolean hasSubobjects, DSD dsdTop)
        {
            hasSubobjects = false;
            id = -1;
            try
            {
                base.readFromFile(data, out id, ref index, out hasSubobjects, dsdTop);
                // step
                index += 4;
                Step = getInt(data, ref index);

                // state
                State = getInt(data, ref index);
              
                // előző csúcs meghatározása
                NodeGraphic prevNode = null;
                // Finds the node with the highest NodeIndex among nodes loaded so far under the
                // same parent, and appends this node after it. This relies on the nodes of a
                // column arriving in chain order; with none loaded yet this node keeps index 0 and
                // has no predecessor.
                foreach (KeyValuePair<int, GraphicObject> pair in dsdTop.IdObjectMap)
                {
                    // IdParentMap must already hold an entry for id and for every loaded object,
                    // or the lookup throws and is logged and rethrown below.
                    if (pair.Value.GetType() == typeof(NodeGraphic) && dsdTop.IdParentMap[pair.Key] == dsdTop.IdParentMap[id])
                    {
                        NodeGraphic actNode = pair.Value as NodeGraphic;
                        if (prevNode == null)
                            prevNode = actNode;
                        else
                        {
                            // On equal indices the later pair in the map wins, so duplicate
                            // indices pick whichever comes last in enumeration.
                            if (actNode.index < prevNode.index)
                                continue;
                            else
                                prevNode = actNode;
                        }
                    }
                }

                if (prevNode != null)
                {
                    // Example: if the highest loaded node has index 3, this node gets index 4 and
                    // becomes its next node.
                    this.index = prevNode.index + 1;
                    this.prevNode = prevNode;
                    prevNode.nextNode = this;
                }

                // Sub objects follow the node's own fields in the stream, so they are read only
                // after step and state.
                if (hasSubobjects)
                {
                    createSubsBinary(data, id, ref index, dsdTop);
                }

                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("NodeGraphic readFromFile binary failed: " + ex.Message);
                throw;
            }
        }

        // ha programból olvasunk be
        protected internal override bool readFromFile(string objectString, out int id, ref int index, DSD dsdTop)
        {
            id = -1;
            try
            {
                // string feldarabolás
                index = 0;
                MatchCollection tokens = regGetToken.Matches(objectString);

                // a következő sorban lévő objektum létrehozása
                if (!base.readFromFile(objectString, out id, ref index, dsdTop))
                    return false;

                // step
                string str = getToken(index++, tokens);
                int act;
                // The keyword "stepNo" must come directly before the step value; any other token
                // or a missing or non-numeric value makes the whole read fail with false.
                if (str != null && str == "stepNo")
                    str = getToken(index++, tokens);
                else return false;
                if (str != null)
                {
                    if (int.TryParse(str, out act))
                        Step = act;
                    else
                        return false;
                }
                else
                    return false;

                // state
                str = getToken(index++, tokens);
                // Likewise "stateNo" must follow the step value, so the order in the text is step
                // first, then state.
                if (str != null && str == "stateNo")
                    str = getToken(index++, tokens);
                else return false;
                if (str != null)
                {
                    if (int.TryParse(str, out act))
                        State = act;
                    else
                        return false;
                }
                else
                    return false;

                // előző csúcs meghatározása
                NodeGraphic prevNode = null;
                // Same chaining rule as the binary reader: the node is appended after the highest
                // indexed node loaded under the same parent.
                foreach (KeyValuePair<int, GraphicObject> pair in dsdTop.IdObjectMap)
                {
                    if (pair.Value.GetType() == typeof(NodeGraphic) && dsdTop.IdParentMap[pair.Key] == dsdTop.IdParentMap[id])
                    {
                        NodeGraphic actNode = pair.Value as NodeGraphic;
                        if (prevNode == null)
                            prevNode = actNode;
                        else
                        {
                            if (actNode.index < prevNode.index)
                                continue;
                            else
                                prevNode = actNode;
                        }
                    }
                }

                if (prevNode != null)
                {
                    this.index = prevNode.index + 1;
                    this.prevNode = prevNode;
                    prevNode.nextNode = this;
                }

                return true;
            }
            catch (Exception ex)
            {
                SharedTools.Log("NodeGraphic readFromFile plain failed: " + ex.Message);
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// XML dokumentum készítése a fokcsúcshoz. 
        /// </summary>
        /// <returns>A fokcsúcs objektumhoz tartozó rész-XML dokumentum.</returns>
        protected internal override XmlElement createXML()
        {
            try
            {
                // XmlDocument példányosítása
                XmlDocument doc = new XmlDocument();

                createBaseXML(doc, "node");

                // root elem az xml dokumentumban
                XmlElement root = doc.DocumentElement;

                // attribútumok összerakása a gyökérelemhez
                XmlAttribute attr = doc.CreateAttribute("node-index");
                attr.Value = index.ToString();
                root.SetAttributeNode(attr);

                attr = doc.CreateAttribute("step");
                attr.Value = step.ToString();
                root.SetAttributeNode(attr);

                attr = doc.CreateAttribute("state");
                attr.Value = state.ToString();
                root.SetAttributeNode(attr);

                // subObjektumok
                foreach (GraphicObject subObject in subObjects)
                {
                    XmlNode xmlNode = subObject.createXML();
                    // The child element belongs to another document and must be imported before it
                    // can be appended here.
                    XmlElement xmlElem = doc.ImportNode(xmlNode, true) as XmlElement;
                    root.AppendChild(xmlElem);
                }

                return doc.DocumentElement;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// A fokcsúcshoz tartozó XML fájlrészletből történő létrehozás.
        /// </summary>
        /// <param name="element">Az XML elem, ami a fokcsúcs létrehozásához szükséges.</param>
        /// <param name="dsdTop">A gyökér DSD objektum referenciája.</param>
        /// <returns>True, ha sikerült létrehozni, False, egyébként.</returns>
        protected internal override bool createFromXML(XmlElement element, DSD dsdTop)
        {
            try
            {
                if (!base.createFromXML(element, dsdTop))
                    return false;

                string xAttr = null;

                // state indexe
                xAttr = element.GetAttribute("state");
                state = int.Parse(xAttr);

                // step indexe
                xAttr = element.GetAttribute("step");
                step = int.Parse(xAttr);

                // fokcsúcs indexe
                xAttr = element.GetAttribute("node-index");
                index = int.Parse(xAttr);

                // subObjektumok
                foreach (XmlElement childXMLElement in element.ChildNodes)
                {
                    GraphicObject subObject = readXML(childXMLElement, dsdTop);
                    this.addSubObject(subObject);
                }
 
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// A fokcsúcs megjelenítendő primitívjeinek frissítése.
        /// </summary>
        protected internal override void Resize()
        {
            Primitives.Clear();

            // görberajzolási vagy mozgatási üzemmód
            if (Dsd.Mode == EditMode.DrawDiagramCurve | Dsd.Mode == EditMode.Move)
            {
                // kijelölt csúcs: fekete nyomtáv, szürke kitöltés
                if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
                {
                    // Kijelölt csúcs kirajzolása
                    Primitives.Add(new PrimitiveRectangle(x, y, width, height, new GraphicStyle(1.0f, Color.Black, Color.Gray, DashStyle.Solid)));
                }
                else if (Dsd.Mode == EditMode.DrawDiagramCurve)
                    // Nem kijelölt fokcsúcs rajzolása fekete nyomtávval, fehér kitöltéssel
                    Primitives.Add(new PrimitiveRectangle(x, y, width, height, new GraphicStyle(1.0f, Color.Black, Color.White, DashStyle.Solid)));
            }
            else // ha az kijelölt, minden esetre szürkével rajzolódjon
            if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
            {
                Primitives.Add(new PrimitiveRectangle(x, y, width, height, new GraphicStyle(1.0f, Color.Black, Color.Gray, DashStyle.Solid)));
            }
            // Called last so the base class can add its own primitives after the node's square.
            base.Resize();
        }

        //------------------------------------------------------------------
        /// <summary>
        /// A fokcsúcs mozgatásának előnézete (PreviewPrimitives).
        /// </summary>
        /// <param name="x">A jelző x koordinátája.</param>
        /// <param name="y">A jelző y koordinátája.</param>
        protected internal  override void updatePreviewPrimitives(double x, double y)
        {
            List<Primitive> previewPrimitives;
            try
            {
                previewPrimitives = Dsd.Overlays;
                // No preview while the list is missing or the last mouse move marked the position
                // invalid.
                if (previewPrimitives == null || !Dsd.IsEditable) return;
            }
            catch (DsdException)
            {
                // ha valamelyik lekérdezésnél hiba adódik, akkor vége a metódus futásának
                return;
            }
            double d, f;
            if (Dsd.SelectedObject != null && Dsd.SelectedObject == this) // ha ez ki van jelölve
            {
                // ha mozgatási üzemmód van
                if (Dsd.Mode == EditMode.Move) // mozgatás
                {
                    d = x;
                    f = y;

                    int stepNo, stateNo;
                    // The target is snapped to the column grid; if no grid cell is found nothing
                    // is drawn.
                    if (((DiagramColumnGraphic)parent).snapToGrid(d, f, out d, out f, out stepNo, out stateNo))
                    {
                        Dsd.ToViewportCoordinates(ref d, ref f, parent);
                        // csúcs jelölése
                        previewPrimitives.Add(new PrimitiveRectangle(d - radius, f - radius, width, height, new GraphicStyle(1.0f, Color.Black, Color.White, DashStyle.Dash)));
                    }
                }
            }
            else if (Dsd.Mode == EditMode.Move && IsPointInside(x, y)) // ha ez nincs kijelölve, de mozgatási üzemmód van, ÉS az x,y koordináták alatta vannak
            {
                // The node's own x and y are already its top-left corner, so no radius offset is
                // needed here.
                d = this.x;
                f = this.y;
            
                Dsd.ToViewportCoordinates(ref d, ref f, parent);
                // csúcs kiemelése
                previewPrimitives.Add(new PrimitiveRectangle(d, f, width, height, DSD.Styles.SelectionStyleNoBorder));
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Bal egérgomb lenyomása a fokcsúcson.
        /// </summary>
        /// <param name="x">A megnyomott egérgomb x koordinátája.</param>
        /// <param name="y">A megnyomott egérgomb y koordinátája.</param>
        /// <returns>1, ha lezajlott a bal egérgombos lenyomás, és történt valamilyen módosulás, 0, ha nem történt, -1, ha hiba történt.</returns>
        protected internal  override int LeftMouseDown(double x, double y)
        {
            // ha a jelenlegi fokcsúcson tartózkodik
            if (this.IsPointInside(x, y))
            {
 
                // The parent is assumed to be a DiagramColumnGraphic; any other parent leaves this
                // null and the calls below would throw.
                DiagramColumnGraphic diagramColumn = parent as DiagramColumnGraphic; // oszlop
                // ha AKF-jelvezetékkészítési üzemmódban vagyunk
                if (Dsd.Mode == EditMode.DrawSignalLine)
                {
                    // ha a kijelölt objektum AKF-vezetékpont, és nincs vezetéke, vagy a vezeték elején vagy végén van
                    if (Dsd.SelectedObject != null && Dsd.SelectedObject.GetType() == typeof(SignalLinePointGraphic))
                    {
                        SignalLinePointGraphic point = (SignalLinePointGraphic) Dsd.SelectedObject; // típuskonverzió
                        if (point.SignalLine == null || (point.SignalLine.isFirstPoint(point) || point.SignalLine.isLastPoint(point)))
                        {
                            // ha az oszlop ezen a helyen ezt a csúcsot adja vissza
                            if (diagramColumn.findNode(step, state) == this)
                                return base.LeftMouseDown(x, y);                             
                            else
                                return 0;
                        }
                    }
                    // vezetékrajzolás indítása
                    Dsd.SignalLineInProgress = true;
                    Dsd.OnCursorChange(Cursors.Arrow);

                    Dsd.deselect();

                    // új AKF-csúcs létrehozása
                    SignalLinePointGraphic actPoint = new SignalLinePointGraphic(this.x + Radius, this.y + Radius, Dsd);
                    diagramColumn.addSubObject(actPoint);
                    Dsd.SelectedObject = actPoint;
                    return 1;
                }// ha az oszlop ezen a helyen ezt a csúcsot adja vissza
                else if (diagramColumn.findNode(step, state) == this)
                    return base.LeftMouseDown(x, y); else return 0;
            }
            // A click outside the node changes nothing.
            return 0;
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Egér mozgatása bal egérgomb nélkül.
        /// </summary>
        /// <param name="x">Az egér x koordinátája az ÁKF-en.</param>
        /// <param name="y">Az egér y koordinátája az ÁKF-en.</param>
        protected internal  override int MouseMove(double x, double y)
        {
            switch (Dsd.Mode)
            {
                case EditMode.Move: // mozgatás
                    if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
                    {   // csak ha ez van kijelölve
                        double tmpX = x;
                        double tmpY = y;

                        // DSD-koordináták kiszámolása (transzformáció)
                        Dsd.ToViewportCoordinates(ref tmpX, ref tmpY, parent);

                        DiagramColumnGraphic diagramColumn = null;
                        try
                        {
                            // oszlop lekérése
                            diagramColumn = Dsd.getColumnAt(tmpY) as DiagramColumnGraphic;
                        }
                        catch (Exception)
                        {
                            // ha nem AKF-en van
                            return -1;
                        }

                        // koordináták korrigálása; transzformáció
                        Dsd.Viewport.calculateCoordinatesForGraphicObject(diagramColumn.Parent, ref tmpX, ref tmpY); 

                        // cursor rajzolás
                        if (!diagramColumn.IsPointInside(tmpX, tmpY))
                        {
                            // PositionValid set here is what updatePreviewPrimitives and
                            // LeftMouseUp check later, so the preview and drop depend on this
                            // order.
                            Dsd.OnCursorChange(Cursors.No);
                            Dsd.IsEditable = false;
                        }
                        else
                        {
                            Dsd.OnCursorChange(Cursors.SizeAll);
                            Dsd.IsEditable = true;
                        }
                        
                        // mozgatás előnézete
                        updatePreviewPrimitives(x, y);

                        return 1;
                    }
                    return 0;

                case EditMode.DrawSignalLine:
                    // ha a csúcson van, nem folyik vezetékrajzolás és nincs lenyomva alt, akkor linkcursor jelenítődjön meg
                    if (IsPointInside(x, y) && !Dsd.SignalLineInProgress && Control.ModifierKeys != Keys.Alt) 
                    { 
                        Dsd.OnCursorChange(DSD.ConnectCursor);
                        
                        return 1; 
                    } 
                    else return 0;

                    // Minden más esetben
                default: return base.MouseMove(x, y);
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Fokcsúcs pozícionálása bal egérgombbal.
        /// </summary>
        /// <param name="x">A megnyomott egérgomb x koordinátája.</param>
        /// <param name="y">A megnyomott egérgomb y koordinátája.</param>
        /// <returns>1, ha lezajlott a bal egérgombos felengedés, és történt valamilyen módosulás, 0, ha nem történt, -1, ha hiba történt.</returns>
        protected internal override int LeftMouseUp(double x, double y)
        {
            // ha a csúcsmozgatás van bekapcsolva
            if (Dsd.Mode == EditMode.Move)
            {
                // ha van kijelölt objektum, és az ez az objektum
                if (Dsd.SelectedObject != null && Dsd.SelectedObject == this)
                {
                    DiagramColumnGraphic oszlop = parent as DiagramColumnGraphic;
                    double X = x;
                    double Y = y;
                    int i, j;

                    NodeGraphic newNode;
                    // A move needs both a valid position and the left button still down; otherwise
                    // the adding-node branch may run.
                    if (Dsd.IsEditable && Dsd.IsLeftMouseDown)
                    {
                        Dsd.deselect();
                        // koordináták kiszámolása
                        if (oszlop.snapToGrid(X, Y, out X, out Y, out i, out j) && (step != i || state != j))
                        {
                            if (i < step) // ha kisebb a lépésszáma, mint az eddigi
                            {
                                // ha az előző csúcs nem kerül mögé
                                if (prevNode != null && prevNode.Step <= i || PrevNode == null)
                                {
                                    if (oszlop.findNode(i, j) != prevNode || prevNode == null)
                                    {
                                        this.x = X - Radius;
                                        this.y = Y - Radius;
                                        step = i;
                                        state = j;
                                    }
                                }
                                else
                                {
                                    // kiláncolás a régi helyről
                                    if (prevNode != null)
                                        prevNode.nextNode = nextNode;
                                    if (nextNode != null)
                                        nextNode.prevNode = prevNode;
                                    
                                    // index csökkentése
                                    shiftIndices(false);
                                    // beláncolás az új helyre; ha nem sikerül, visszaállítás
                                    if (oszlop.insertNode(i, j, this))
                                    {
                                        this.x = X - Radius;
                                        this.y = Y - Radius;
                                        step = i;
                                        state = j;
                                    }
                                    else
                                    {
                                        // If the column refuses the new place, the old neighbours
                                        // point back at this node and the indices are raised
                                        // again, undoing the unlink.
                                        if (prevNode != null)
                                            prevNode.nextNode = this;
                                        if (nextNode != null)
                                            nextNode.prevNode = this;

                                        shiftIndices(true);
                                    }
                                }
                            }
                            else if (i > step)// ha nagyobb a lépésszáma, mint az eddigi
                            {
                                // ha a következő csúcs nem kerül elé
                                if (nextNode != null && nextNode.step >= i || NextNode == null)
                                {
                                    if (oszlop.findNode(i, j) != nextNode || nextNode == null)
                                    {
                                        this.x = X - Radius;
                                        this.y = Y - Radius;
                                        step = i;
                                        state = j;
                                    }
                                }
                                else
                                {
                                    // kiláncolás a régi helyről
                                    if (prevNode != null)
                                        prevNode.nextNode = nextNode;
                                    if (nextNode != null)
                                        nextNode.prevNode = prevNode;
                                    shiftIndices(false);
                      
                                    if (oszlop.insertNode(i, j, this))
                                    {
                                        this.x = X - Radius;
                                        this.y = Y - Radius;
                                        step = i;
                                        state = j;
                                    }
                                    else
                                    {
                                        if (prevNode != null)
                                            prevNode.nextNode = this;
                                        if (nextNode != null)
                                            nextNode.prevNode = this;
                                        shiftIndices(true);
                                    }
                                }
                            }
                            // azonos lépésszám, csak az állapot változik
                            else
                            {
                                // csúcs lekérése az új értékekhez
                                newNode = oszlop.findNode(i, j);
                                // ha nincs ott csúcs, egyszerűen áthelyezzük
                                if (newNode == null)
                                {
                                    this.x = X - Radius;
                                    this.y = Y - Radius;
                                    step = i;
                                    state = j;
                                }
                                else
                                {
                                    // a két csúcs pozíciójának és paramétereinek cseréje
                                    double r = this.x;
                                    this.x = newNode.x;
                                    newNode.x = r;
                            
                                    r = this.y;
                                    this.y = newNode.y;
                                    newNode.y = r;

                                    int l = state;
                                    state = newNode.state;
                                    newNode.state = l;

                                    l = step;
                                    step = newNode.step;
                                    newNode.step = l;
                                }
                            }
                        }
                    }
                    // ha csúcskiadás van
                    else if (Dsd.CurveDrawing)
                    {
                        // megszűnteti a csúcs megjelölését
                        Dsd.deselect();

                        // When adding a node the snapped cell is used even if the grid lookup
                        // fails; the new node gets state j and step i, in the constructor's
                        // argument order.
                        oszlop.snapToGrid(X, Y, out X, out Y, out i, out j);
                        // új csúcs létrehozása
                        newNode = new NodeGraphic(X, Y, j, i, Dsd);

                        // ha sikerült a linkelés
                        if (oszlop.insertNode(i, j, newNode))
                        {
                            oszlop.addSubObject(newNode);
                            Dsd.SelectedObject = newNode;
                        }
                        else
                        {
                            Dsd.deselect();
                        }
                    }

                    // csúcskiadás után görberajzolási, egyébként kijelölési üzemmód
                    if (Dsd.CurveDrawing)
                    {
                        Dsd.Mode = EditMode.DrawDiagramCurve;
                    }
                    else
                    {
                        Dsd.Mode = EditMode.Select;
                    }

                    // az oszlop primitívjeinek frissítése
                    parent.Resize();

                    // kurzor visszaállítása
                    Dsd.OnCursorChange(Cursors.Arrow);

                    return 1;
                }
                return 0;
            }
            else
                // AKF-jelvezeték rajzolási üzemmód
                if (Dsd.Mode == EditMode.DrawSignalLine)
                {
                    // ha csúcson van
                    if (this.IsPointInside(x, y))
                    {
                        // ha AKF-vezetékpont van kijelölve
                        if (Dsd.SelectedObject != null && Dsd.SelectedObject.GetType() == typeof(SignalLinePointGraphic))
                        {
                            // csúcsra hivatkozás
                            SignalLinePointGraphic point = Dsd.SelectedObject as SignalLinePointGraphic;

                            double x1 = point.X;
                            double y1 = point.Y;

                            double x2 = this.x + radius;
                            double y2 = this.y + radius;

                            // DSD-koordináták meghatározása
                            Dsd.ToViewportCoordinates(ref x1, ref y1, point.Parent);
                            Dsd.ToViewportCoordinates(ref x2, ref y2, parent);

                            // ha a pontnak még nincs vezetéke, folyik a vezetékrajzolás, le van nyomva a bal egérgomb,
                            // és a két pont nem esik egybe
                            if (point.SignalLine == null && Dsd.SignalLineInProgress && Dsd.IsLeftMouseDown && (x1 != x2 || y1 != y2))
                            {
                                // The coordinates were changed to DSD values above, so they are
                                // reset to local values before being converted again below.
                                x1 = point.X; y1 = point.Y;
                                x2 = this.x + radius; y2 = this.y + radius;

                                // célcsúcs létrehozása
                                SignalLinePointGraphic actPoint = new SignalLinePointGraphic(x2,y2, Dsd); 
                                Parent.addSubObject(actPoint);

                                // vezeték létrehozása
                                SignalLineGraphic line = new SignalLineGraphic(point, actPoint, Dsd);
                                Dsd.Viewport.addSubObject(line);
                                try
                                {
                                    // A failure to register the line is ignored; the line is still
                                    // in the root graphic and drawing goes on.
                                    Dsd.SignalLines.Add(line);
                                }
                                catch (DsdException)
                                {
                                    // a vezeték felvétele a listába nem sikerült, a rajzolás folytatódik
                                }
                                
                                // DSD-koordináták meghatározása
                                if (!Dsd.ToViewportCoordinates(ref x1, ref y1, point.Parent))
                                    return -1;
                                if (!Dsd.ToViewportCoordinates(ref x2, ref y2, parent))
                                    return -1;
                                // középpont kiszámolása
                                double x3 = (x1 + x2) / 2.0;
                                double y3 = (y1 + y2) / 2.0;


                                // pozíciók meghatározása
                                double newX1 = x3;
                                double newX2 = x3;

                                double y4 = (y1 + y3) / 2.0;
                                double y5 = (y2 + y3) / 2.0;

                                // x koordinátákat módosítani kell, hogy ne ferdén menjenek a vonalak
                                if (y1 <= y2)
                                    newX1 -= 20;
                                else newX1 += 20;

                                newX2 = newX1;

                                // első új csúcs létrehozása, beszúrása
                                GraphicObject obj = Dsd.getColumnAt(y4);
                               
                                // If a corner falls outside any diagram column the method returns
                                // -1, but the line and its end point are already added.
                                if (obj == null || obj.GetType() != typeof(DiagramColumnGraphic))
                                    return -1;

                                // oszlop referencia
                                DiagramColumnGraphic diagramColumn = obj as DiagramColumnGraphic;
                                // koordináták kiszámolása az oszlophoz
                                Dsd.Viewport.calculateCoordinatesForGraphicObject(diagramColumn, ref newX1, ref y4);
                                // új csúcs
                                SignalLinePointGraphic newPoint1 = new SignalLinePointGraphic(newX1, y4, Dsd);
                                // hozzáadás a modellhez
                                diagramColumn.addSubObject(newPoint1);
                                // beszúrás a vezetékbe, indexelt hozzáadás
                                line.insertPoint(newPoint1, 1);

                                // második új csúcs létrehozása, beszúrása
                                obj = Dsd.getColumnAt(y5);
                                if (obj == null || obj.GetType() != typeof(DiagramColumnGraphic))
                                    return -1;
                                diagramColumn = obj as DiagramColumnGraphic;
                                Dsd.Viewport.calculateCoordinatesForGraphicObject(diagramColumn, ref newX2, ref y5);
                                SignalLinePointGraphic newPoint2 = new SignalLinePointGraphic(newX2, y5, Dsd);
                                diagramColumn.addSubObject(newPoint2);
                                line.insertPoint(newPoint2, 2);

                                // vezetékek frissítése
                                try { foreach (SignalLineGraphic actLine in Dsd.SignalLines) actLine.UpdateBounds(); }
                                catch (DsdException)
                                {
                                    MessageBox.Show("The DistanceStepDiagram data structure is corrupted. The current state of work is copied to the clipboard.");
                                }

                                line.Completed = true;

                                // reset
                                Dsd.SelectedObject = null;
                                // Resetting the selection and the in-progress flag ends drawing,
                                // so the next click starts a new line.
                                Dsd.SignalLineInProgress = false;

                                return 1;
                            }
                        }
                        return 0;
                    }
                    else
                    return base.LeftMouseUp(x, y);
            }
            else
                return base.LeftMouseUp(x, y);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Csúcs törlése billentyűre.
        /// </summary>
        /// <param name="key">Billentyű kód.</param>
        /// <param name="control">Control billentyű?</param>
        /// <param name="shift">Shift billentyű?</param>
        /// <param name="alt">Alt billentyű?</param>
        /// <returns>-1, ha hiba történt, 0, ha nem történt módosulás, 1, ha volt módosulás a DSD-n.</returns>
        protected internal override int KeyDown(Keys key, bool control, bool shift, bool alt)
        {
            // ha a csúcs van kijelölve és delete lett lenyomva
            if (Dsd.SelectedObject == this)
                if (key == Keys.Delete)
                {
                    // csúcsjelölő megszüntetése
                    Dsd.deselect();
                    // index csökkentése
                    shiftIndices(false);

                    // kiláncolás
                    if (prevNode != null)
                        prevNode.nextNode = nextNode;
                    if (nextNode != null)
                        nextNode.prevNode = prevNode;
                    // törlés a szülőből
                    this.removeFromParent();

                    // törlés a típus nyilvántartásból
                    if (Dsd.TypeDic.ContainsKey(this.GetType()))
                    {
                        // Both branches return 1, so the node counts as deleted even when its type
                        // has no registry entry.
                        Dsd.TypeDic[this.GetType()].Remove(this);
                        return 1;
                    }
                    return 1;
                }
            return base.KeyDown(key, control, shift, alt);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Az ezt követő fokcsúcsok indexének korrigálása.
        /// </summary>
        /// <param name="increment">True: növelés, False: csökkentés.</param>
        internal void shiftIndices(bool increment)
        {
            for (NodeGraphic node = this.NextNode; node != null; node = node.NextNode)
            {
                if (increment)
                    node.NodeIndex += 1;
                else
                    node.NodeIndex -= 1;
            }
        }

        protected internal override Positions getPosition(double x, double y)
        {
            // A node is treated as one area with no edges or handles, which fits that it cannot be
            // resized.
            if (IsPointInside(x, y)) return Positions.Inside;
            return Positions.Outside;
        }

        public override string ToString()
        {
            return "Step: " + step + "; State: " + state + "; Index: " + index;
        }
        #endregion
    }
}
