/*
 * Reads an existing component's graphics layers to preset the dialog's symbol combos and check
 * boxes, writes the user's choices back to a preview copy, and redraws it. _f84a_ and _f854_ each
 * handle one layer-naming scheme. They wrap every template layer in a one-layer component, sort
 * these into combo lists by name prefix, and then pick the current entries from the layers the
 * component actually has. _f59_ is set while they run, so _f853_ and _f859_ return early while the
 * controls are changing. Combo callbacks call _f86e_. _f86e_ clones the circuit's template
 * component, applies the control state through _f859_, and draws the preview. Length helpers
 * convert values using the unit chosen in a combo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;

using GalriVia;
using SymCtrl;

namespace EvviVan
{
	public partial class ComponentPropertiesDialog : Form
	{
		#region Members
		/// <summary>
		/// Culture-fixed number format (user overrides ignored) that is used both to format and to
		/// parse lengths, so the decimal separator is always '.'.
		/// </summary>
		public static NumberFormatInfo _f3a_ = new CultureInfo("en-US", false).NumberFormat;
		#endregion

		
		/// <summary>
		/// Actualiza un componente en funcion de los datos seleccionados y actualiza el simbolo en el circuito
		/// </summary>
		/// <param name="c">componente a actualizar</param>
		/// <param name="template_comp">componente plantilla</param>
		private void _f84a_(FTComponent c, FTComponent template_comp)
		{
			// Blocks _f853_ while the controls below are reset and preset, so the partial states
			// are never applied to a component.
			_f59_ = true;

			// Maps each template layer name to a one-layer component. A duplicate layer name makes
			// Add throw, which the outer catch swallows, and the combos are then never set up.
			Dictionary<string, FTComponent> layer_to_comp_dict = new Dictionary<string, FTComponent>();

			try
			{
				// [1] caractertisticas
				_fa4d_._f25_ = new ArrayList();
				// All three combos share the _f849_ callback.
				_fa4d_._f1f16_ = new CallBackDelegate(_f849_);

				_fa47_._f25_ = new ArrayList();
				_fa47_._f1f16_ = new CallBackDelegate(_f849_);

				_fa48_._f25_ = new ArrayList();
				_fa48_._f1f16_ = new CallBackDelegate(_f849_);

				_fa4d_.CurrentSymbol = _fa47_.CurrentSymbol = _fa48_.CurrentSymbol = null;
                _fa4b_.Checked = _fa4a_.Checked = false;
                _fa51_.Checked = _fa50_.Checked = _fab3_.Checked = false;
				_fa4f_.Checked = true;
                _fa52_.Value = 0;

				foreach (FTComponent.ComponentGraphics.GraphicsLayer item_gc in template_comp.GraphProps.Layers)
				{
					// Each template layer is cloned into its own component with its reference
					// point zeroed, and its extent is taken from the layer's real extent, so the
					// combo draws it at the origin.
					FTComponent tmp_fc = new FTComponent(FTObject.ObjectType.Component);
					tmp_fc.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[1];
					FTComponent.ComponentGraphics.GraphicsLayer gc = item_gc.Clone(true, true);
					tmp_fc.GraphProps.Layers[0] = gc;
					gc.reference_x = gc.reference_y = 0;
					RectangleD rect = gc.GetRealExtent();
					tmp_fc.GraphProps.extent = new SizeD(rect.Width, rect.Height);

					layer_to_comp_dict.Add(item_gc.name, tmp_fc);

					// Puts the layer into the combo whose prefix it matches. A PRS_ name
					// containing an uppercase D anywhere is left out.
					if (item_gc.name.StartsWith("CT_")) _fa4d_._f25_.Add(tmp_fc);
					if (item_gc.name.StartsWith("PS_")) _fa47_._f25_.Add(tmp_fc);
					if (item_gc.name.StartsWith("PRS_") && !item_gc.name.Contains("D")) _fa48_._f25_.Add(tmp_fc);	// no incluye on-off
				}

				try
				{
					// The lists end up in reverse template layer order. Any exception here is
					// ignored.
					_fa4d_._f25_.Reverse();
					_fa47_._f25_.Reverse();
					_fa48_._f25_.Reverse();
				}
				catch { }

				double JOINT_POS = 0;
                double PLATE_POS = 0;
                bool HAS_T_PLATE = false;
				bool PRES_VALVE_2POS = false;
				bool PRES_VALVE_3POS = false;
				bool HAS_SPLIT_POS = false;

				// Only layers that also exist in the template are looked at. Other layers of the
				// component never affect the controls.
				foreach (FTComponent.ComponentGraphics.GraphicsLayer item_gc in c.GraphProps.Layers)
				{
					if (layer_to_comp_dict.ContainsKey(item_gc.name))
					{
						if (item_gc.name.StartsWith("CON"))
						{
							JOINT_POS = item_gc.reference_x;

							// A CON layer sets the joint position. A name ending in "1" checks
							// _fa4f_, one ending in "1EX" checks _fab2_, and any other checks
							// _fa4e_.
							if (item_gc.name.EndsWith("1")) _fa4f_.Checked = true;
							else if (item_gc.name.EndsWith("1EX")) _fab2_.Checked = true;
							else _fa4e_.Checked = true;
						}
						if (item_gc.name.StartsWith("MC_") && item_gc.name.EndsWith("_L")) PRES_VALVE_3POS = true;
						if (item_gc.name.StartsWith("SPL_")) _fa4b_.Checked = true;
						if (item_gc.name.StartsWith("SPR_")) _fa4a_.Checked = true;

						if (item_gc.name.StartsWith("CU_"))
						{
							_fa51_.Checked = true;

							// A CU_ layer checks _fa51_. The suffix _4 also checks _fab3_, and any
							// suffix other than _1 or _4 also checks _fa50_.
							if (!item_gc.name.EndsWith("_1") && !item_gc.name.EndsWith("_4")) _fa50_.Checked = true;
							if (item_gc.name.EndsWith("_4")) _fab3_.Checked = true;
						}

						// A T plate is matched through its PS_ counterpart. For example, "PT_2"
						// selects the _fa47_ entry whose layer is "PS_2". The plate's x position
						// is recorded for the distance step.
						if (item_gc.name.StartsWith("PS_") || item_gc.name.StartsWith("PT_"))
						{
							PLATE_POS = item_gc.reference_x;
							if (item_gc.name.StartsWith("PT_")) HAS_T_PLATE = true;
							string plate = item_gc.name.Replace("PT_", "PS_");
							foreach (FTComponent fc in _fa47_._f25_)
								if (fc.GraphProps.Layers[0].name == plate)
								{
									_fa47_.CurrentSymbol = fc;
									break;
								}
						}

						if (item_gc.name.StartsWith("PRS_") || item_gc.name.StartsWith("PRT_"))
						{
							HAS_SPLIT_POS = true;
							if (item_gc.name.StartsWith("PRT_")) HAS_T_PLATE = true;
							if (item_gc.name.Contains("_D")) PRES_VALVE_2POS = true;

							// Derives the plain body name. For example, "PRT_3_D" becomes
							// "PRS_3_D" and then "PRS_3". If the dictionary has no such name,
							// _fa48_ keeps no symbol.
							string body = item_gc.name.Replace("PRT_", "PRS_");
							body = body.Replace("_D", "");
							body = body.Replace("_C", "");
							if (layer_to_comp_dict.ContainsKey(body)) _fa48_.CurrentSymbol = layer_to_comp_dict[body];
						}
					}
				}

				try
				{
					// Chooses the CT_ symbol from the flags: no split position gives CT_S_0;
					// otherwise the T-plate and two-position flags select CT_S_1, CT_S_2 or
					// CT_T_1. T plate plus two positions gives CT_T_2_1, or CT_T_2_2 when an
					// MC_..._L layer was seen. A missing key throws and is swallowed, so the
					// symbol stays null.
					if (!HAS_SPLIT_POS)
						_fa4d_.CurrentSymbol = layer_to_comp_dict["CT_S_0"];
					else if (!HAS_T_PLATE && !PRES_VALVE_2POS)
						_fa4d_.CurrentSymbol = layer_to_comp_dict["CT_S_1"];
					else if (!HAS_T_PLATE && PRES_VALVE_2POS)
						_fa4d_.CurrentSymbol = layer_to_comp_dict["CT_S_2"];
					else if (HAS_T_PLATE && !PRES_VALVE_2POS)
						_fa4d_.CurrentSymbol = layer_to_comp_dict["CT_T_1"];
					else if (HAS_T_PLATE)
					{
						if (PRES_VALVE_2POS)
							if (!PRES_VALVE_3POS)
								_fa4d_.CurrentSymbol = layer_to_comp_dict["CT_T_2_1"];
							else
								_fa4d_.CurrentSymbol = layer_to_comp_dict["CT_T_2_2"];
					}
				}
				catch { }

				// Turns the plate-to-joint distance into 8-unit steps. For example, plate 30 and
				// joint 10 give 20, which is more than 16, so the value is 2. Distances of 8 or
				// less keep the 0 set earlier.
				double relation = PLATE_POS - JOINT_POS;
				if (relation > 32) _fa52_.Value = 4;
				else if (relation > 24) _fa52_.Value = 3;
				else if (relation > 16) _fa52_.Value = 2;
				else if (relation >  8) _fa52_.Value = 1;

                // _fa50_ and _fab3_ can be checked only together with _fa51_, and they are enabled
                // only while it is checked.
                if (!_fa51_.Checked) 
                    _fa50_.Checked = _fab3_.Checked = false;
                _fa50_.Enabled = _fab3_.Enabled = _fa51_.Checked;

                // Falls back to the first list entry. If a list is empty, indexing throws, the
                // outer catch swallows it, and none of the Setup calls run.
                if (_fa4d_.CurrentSymbol == null) _fa4d_.CurrentSymbol = (FTComponent)_fa4d_._f25_[0];
                if (_fa47_.CurrentSymbol == null) _fa47_.CurrentSymbol = (FTComponent)_fa47_._f25_[0];

                // update graphic symbol
                _fa4d_.Setup();
                // Setup is called after CurrentSymbol is set, so each combo draws the preset
                // selection.
                _fa47_.Setup();
				_fa48_.Setup();
            }
			catch { }

			// Always reached, because every exception above is caught, so later callbacks are
			// never left blocked.
			_f59_ = false;
		}

		/// <summary>
		/// Aplica los params de vista previa a un componente aun no asignado a un circuito
		/// </summary>
		/// <param name="c">Componente de la vista previa</param>
        /// <param name="remove_lost_connector_obects"></param>        
        private void _f853_(FTComponent c, bool remove_lost_connector_obects)
		{
			// Does nothing while a populate method is presetting the controls.
			if (_f59_) return;

            // The component's own _f853_ receives the circuit's components together with every
            // option, the step value, the step maximum and the three chosen symbols.
            c._f853_(circ.Components, remove_lost_connector_obects, _fa52_.Value, _fa52_.Maximum, _fa4f_.Checked, _fab2_.Checked, _fa4e_.Checked, _fa4b_.Checked, _fa4a_.Checked, _fa51_.Checked, _fa50_.Checked, _fab3_.Checked,
                _fa4d_.CurrentSymbol, _fa47_.CurrentSymbol, _fa48_.CurrentSymbol);
            try
			{
                // cylinder movement
                if (_fa52_.Maximum > 0) _f80e_ = _f80d_ * _fa52_.Value / _fa52_.Maximum;
			}
			catch { }
		}

        /// <summary>
        /// Actualiza un componente en funcion de los datos seleccionados y actualiza el simbolo en el circuito
        /// </summary>
        /// <param name="c">componente a actualizar</param>
        /// <param name="template_comp">componente plantilla</param>
        /// <param name="pins"></param>
        private void _f854_(FTComponent c, FTComponent template_comp, int pins)
		{
			// Same guard as in _f84a_: while this runs, _f859_ ignores the control changes.
			_f59_ = true;

			try
			{
				// [1] caractertisticas
				_fa1e_._f25_ = new ArrayList();
				// _fa1e_ gets no leading null entry, so the first body always has a symbol to
				// choose. Bodies two to four and all six actuator combos start with a null entry
				// that stands for none.
				_fa1f_._f25_ = new ArrayList();
				_fa1f_._f25_.Add(null);

				_fa27_._f25_ = new ArrayList();
				_fa27_._f25_.Add(null);

				_fa26_._f25_ = new ArrayList();
				_fa26_._f25_.Add(null);

				_fa1e_.CurrentSymbol = _fa1f_.CurrentSymbol = _fa27_.CurrentSymbol = _fa26_.CurrentSymbol = null;
				// The body combos report through _f86f_, which also keeps the position check boxes
				// consistent. The actuator combos only trigger a redraw through _f870_.
				_fa1e_._f1f16_ = _fa1f_._f1f16_ = _fa27_._f1f16_ = _fa26_._f1f16_
					= new CallBackDelegate(_f86f_);

				_fa20_._f1f16_ = _fa21_._f1f16_ = _fa25_._f1f16_ = _fa24_._f1f16_ = _fa2b_._f1f16_ = _fa2a_._f1f16_
					  = new CallBackDelegate(_f870_);

				_fa20_._f25_ = new ArrayList();
				_fa20_._f25_.Add(null);

                _fa21_._f25_ = new ArrayList();
				_fa21_._f25_.Add(null);

				_fa25_._f25_ = new ArrayList();
				_fa25_._f25_.Add(null);

                _fa24_._f25_ = new ArrayList();
				_fa24_._f25_.Add(null);

                _fa2b_._f25_ = new ArrayList();
				_fa2b_._f25_.Add(null);

                _fa2a_._f25_ = new ArrayList();
				_fa2a_._f25_.Add(null);

				_fa20_.CurrentSymbol = _fa25_.CurrentSymbol = _fa2b_.CurrentSymbol = null;
                _fa21_.CurrentSymbol = _fa24_.CurrentSymbol = _fa2a_.CurrentSymbol = null;

				_fa29_.Checked = _fa35_.Checked = _fa2d_.Checked = _fa37_.Checked = false;
				_fa28_.Checked = _fa34_.Checked = _fa2c_.Checked = _fa36_.Checked = false;
				_fa3a_.Checked = false;

				Dictionary<string, FTComponent> layer_to_comp_dict = new Dictionary<string, FTComponent>();

				foreach (FTComponent.ComponentGraphics.GraphicsLayer item_gc in template_comp.GraphProps.Layers)
				{
					FTComponent tmp_fc = new FTComponent(FTObject.ObjectType.Component);
					tmp_fc.GraphProps.Layers = new FTComponent.ComponentGraphics.GraphicsLayer[1];
					FTComponent.ComponentGraphics.GraphicsLayer gc = item_gc.Clone(true, true);
					tmp_fc.GraphProps.Layers[0] = gc;
					gc.reference_x = gc.reference_y = 0;
					RectangleD rect = gc.GetRealExtent();
					tmp_fc.GraphProps.extent = new SizeD(rect.Width, rect.Height);

					layer_to_comp_dict.Add(item_gc.name, tmp_fc);

					// Body layers are matched by pin count, for example "B3_" when pins is 3.
					// Every body layer goes into all four body combos. Other layers are sorted by
					// left (L) or right (R) actuator prefix.
					if (item_gc.name.StartsWith("B" + pins.ToString() + "_"))
					{
						_fa1e_._f25_.Add(tmp_fc);
						_fa1f_._f25_.Add(tmp_fc);
                        _fa27_._f25_.Add(tmp_fc);
                        _fa26_._f25_.Add(tmp_fc);
                    }
					else if (item_gc.name.StartsWith("AMANL"))
						_fa20_._f25_.Add(tmp_fc);
					else if (item_gc.name.StartsWith("AMANR"))
						_fa21_._f25_.Add(tmp_fc);
					else if (item_gc.name.StartsWith("APNEUL") || item_gc.name.StartsWith("AEML") || item_gc.name.StartsWith("APNEUEML") || item_gc.name.StartsWith("AHYDL") || item_gc.name.StartsWith("AHYDEML"))
						_fa25_._f25_.Add(tmp_fc);
					else if (item_gc.name.StartsWith("APNEUR") || item_gc.name.StartsWith("AEMR") || item_gc.name.StartsWith("APNEUEMR") || item_gc.name.StartsWith("AHYDR") || item_gc.name.StartsWith("AHYDEMR"))
						_fa24_._f25_.Add(tmp_fc);
					else if (item_gc.name.StartsWith("AMECHL"))
						_fa2b_._f25_.Add(tmp_fc);
                    else if (item_gc.name.StartsWith("AMECHR"))
						_fa2a_._f25_.Add(tmp_fc);
				}

				try
				{
					// from 1 bacause the first element is the det value null
					_fa20_._f25_.Reverse(1, _fa20_._f25_.Count - 1);
					_fa21_._f25_.Reverse(1, _fa21_._f25_.Count - 1);
					_fa25_._f25_.Reverse(1, _fa25_._f25_.Count - 1);
					_fa24_._f25_.Reverse(1, _fa24_._f25_.Count - 1);
					_fa2b_._f25_.Reverse(1, _fa2b_._f25_.Count - 1);
					_fa2a_._f25_.Reverse(1, _fa2a_._f25_.Count - 1);
				}
				catch { }

				// The joint is the layer named exactly "CON" plus the pin count. Without one,
				// JOINT_POS stays 0.
				double JOINT_POS = 0;
				foreach (FTComponent.ComponentGraphics.GraphicsLayer item_gc in c.GraphProps.Layers)
					if (layer_to_comp_dict.ContainsKey(item_gc.name))
						if (item_gc.name.Equals("CON" + pins.ToString()))
						{
							JOINT_POS = item_gc.reference_x;
							break;
						}

				// Body layers fill the four body combos in the order they appear in the component.
				// A fifth or later body only increments the counter. A body's check box is set
				// when its x lies within 2 units of the joint.
				int body_index = 1;
				foreach (FTComponent.ComponentGraphics.GraphicsLayer item_gc in c.GraphProps.Layers)
				{
					if (layer_to_comp_dict.ContainsKey(item_gc.name))
					{
						if (item_gc.name.StartsWith("B" + pins.ToString() + "_"))
						{
							if (body_index == 1)
							{
								_fa1e_.CurrentSymbol = layer_to_comp_dict[item_gc.name];
								_fa32_.Checked = Math.Abs(item_gc.reference_x - JOINT_POS) < 2;
							}
							else if (body_index == 2)
							{
								_fa1f_.CurrentSymbol = layer_to_comp_dict[item_gc.name];
								_fa31_.Checked = Math.Abs(item_gc.reference_x - JOINT_POS) < 2;
							}
							else if (body_index == 3)
							{
								_fa27_.CurrentSymbol = layer_to_comp_dict[item_gc.name];
								_fa30_.Checked = Math.Abs(item_gc.reference_x - JOINT_POS) < 2;
							}
							else if (body_index == 4)
							{
								_fa26_.CurrentSymbol = layer_to_comp_dict[item_gc.name];
								_fa2f_.Checked = Math.Abs(item_gc.reference_x - JOINT_POS) < 2;
							}

							body_index++;
						}

						else if (item_gc.name.StartsWith("AMANL"))
							_fa20_.CurrentSymbol = layer_to_comp_dict[item_gc.name];

						else if (item_gc.name.StartsWith("APNEUL") || item_gc.name.StartsWith("AEML") || item_gc.name.StartsWith("APNEUEML") || item_gc.name.StartsWith("AHYDL") || item_gc.name.StartsWith("AHYDEML"))
							_fa25_.CurrentSymbol = layer_to_comp_dict[item_gc.name];
						
						else if (item_gc.name.StartsWith("AMECHL"))
							_fa2b_.CurrentSymbol = layer_to_comp_dict[item_gc.name];

						else if (item_gc.name.StartsWith("SPL"))
							_fa29_.Checked = true;

						else if (item_gc.name.StartsWith("PLTL"))
							_fa2d_.Checked = true;

						else if (item_gc.name.StartsWith("PPLTL"))
							_fa35_.Checked = true;

						else if (item_gc.name.StartsWith("EXTSUPL"))
							_fa37_.Checked = true;

						else if (item_gc.name.StartsWith("DOML"))
						{
                            _fa3a_.Checked = true;
                            // Any DOML layer checks _fa3a_. Only the exact name "DOML1" also
                            // checks _fa39_, and the same holds for DOMR1 and _fa38_.
                            if (item_gc.name.Equals("DOML1"))
                                _fa39_.Checked = true;
						}
						else if (item_gc.name.StartsWith("AMANR"))
							_fa21_.CurrentSymbol = layer_to_comp_dict[item_gc.name];

						else if (item_gc.name.StartsWith("APNEUR") || item_gc.name.StartsWith("AEMR") || item_gc.name.StartsWith("APNEUEMR") || item_gc.name.StartsWith("AHYDR") || item_gc.name.StartsWith("AHYDEMR"))
							_fa24_.CurrentSymbol = layer_to_comp_dict[item_gc.name];
						
						else if (item_gc.name.StartsWith("AMECHR"))
							_fa2a_.CurrentSymbol = layer_to_comp_dict[item_gc.name];

						else if (item_gc.name.StartsWith("SPR"))
							_fa28_.Checked = true;

						else if (item_gc.name.StartsWith("PLTR"))
							_fa2c_.Checked = true;

						else if (item_gc.name.StartsWith("PPLTR"))
							_fa34_.Checked = true;

						else if (item_gc.name.StartsWith("EXTSUPR"))
							_fa36_.Checked = true;

						else if (item_gc.name.StartsWith("DOMR"))
						{
                            _fa3a_.Checked = true;
                            if (item_gc.name.Equals("DOMR1"))
                                _fa38_.Checked = true;
						}
					}
				}
                int pos_no_actuated;
                // When the component's posNoActuated value is found and nonzero, and posNoInit is
                // found and between 1 and 4, the matching body check box is forced on if that body
                // has a symbol, and off otherwise. Values outside 1 to 4 change nothing.
                if (c._f261a_._f2a09_("posNoActuated", out pos_no_actuated) && pos_no_actuated != 0)
                {
                    int pos_no_init;
                    if (c._f261a_._f2a09_("posNoInit", out pos_no_init) && pos_no_init > 0)
                    {
                        switch (pos_no_init)
                        {
                            case 1:
                                _fa32_.Checked = _fa1e_.CurrentSymbol != null;
                                break;
                            case 2:
                                _fa31_.Checked = _fa1f_.CurrentSymbol != null;
                                break;
                            case 3:
                                _fa30_.Checked = _fa27_.CurrentSymbol != null;
                                break;
                            case 4:
                                _fa2f_.Checked = _fa26_.CurrentSymbol != null;
                                break;
                        }
                    }
                }

				// If no B layers matched, _fa1e_'s list is empty and this throws. The rest,
				// including every Setup call, is then skipped.
				if (_fa1e_.CurrentSymbol == null) _fa1e_.CurrentSymbol = (FTComponent)_fa1e_._f25_[0];
                // An extension check box is enabled only while a plate check box on the same side
                // is checked.
                _fa37_.Enabled = _fa2d_.Checked || _fa35_.Checked;
                _fa36_.Enabled = _fa2c_.Checked || _fa34_.Checked;

                if (!_fa3a_.Checked)
                {
                    // Clearing _fa3a_ clears and disables both side check boxes. Checking it does
                    // not re-enable them here.
                    _fa39_.Checked = _fa38_.Checked = false;
					_fa39_.Enabled = _fa38_.Enabled = false;
				}
				_fa3a_.Enabled = _f858_();
                
                // A position check box for body two, three or four is usable only when that body
                // has a symbol.
                _fa31_.Enabled = _fa1f_.CurrentSymbol != null;
				_fa30_.Enabled = _fa27_.CurrentSymbol != null;
                _fa2f_.Enabled = _fa26_.CurrentSymbol != null;

                if (_fa1e_.CurrentSymbol == null) _fa1e_.CurrentSymbol = (FTComponent)_fa1e_._f25_[0];
				
                // update graphic symbol
                _fa1e_.Setup();
                _fa1f_.Setup();
                _fa27_.Setup();
                _fa26_.Setup();
                _fa2b_.Setup();
				_fa20_.Setup();
				_fa25_.Setup();
                _fa2a_.Setup();
                _fa21_.Setup();
                _fa24_.Setup();
            }
			catch { }

			_f59_ = false;
		}

		/// <summary>
		/// Habilitar enable position para valvulas pilotadas
		/// </summary>
		/// <returns></returns>
		private bool _f858_()
		{
			try
			{
                // True when either plate check box is checked, or when either of the _fa25_ or
                // _fa24_ symbols has _f2a57_ set. Any exception gives false.
                if (_fa2d_.Checked || _fa2c_.Checked)
                    return true;
                if (_fa25_.CurrentSymbol != null && _fa25_.CurrentSymbol._f2a57_)
                    return true;
                return _fa24_.CurrentSymbol != null && _fa24_.CurrentSymbol._f2a57_;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Aplica los params de vista previa a un componente aun no asignado a un circuito
		/// </summary>
		/// <param name="c">Componente de la vista previa</param>
        /// <param name="pins"></param>
        /// <param name="remove_lost_connector_obects"></param>
        private void _f859_(FTComponent c, int pins, bool remove_lost_connector_obects)
		{
			if (_f59_) return;

            // The four body position check boxes are read into locals and passed with every other
            // option to the component's _f859_.
            bool aux_a = _fa32_.Checked;
            bool aux_b = _fa31_.Checked;
            bool aux_d = _fa30_.Checked;
            bool aux_e = _fa2f_.Checked;
            
			c._f859_(circ.Components, pins,
                remove_lost_connector_obects, _fa2d_.Checked, _fa2c_.Checked, _fa35_.Checked, _fa34_.Checked, _fa37_.Checked, _fa36_.Checked,
                _fa3a_.Checked, _fa39_.Checked, _fa38_.Checked, _fa29_.Checked, _fa28_.Checked,
                aux_a, aux_b, aux_d, aux_e, _fa20_.CurrentSymbol, _fa21_.CurrentSymbol, _fa25_.CurrentSymbol, _fa24_.CurrentSymbol, _fa2b_.CurrentSymbol, _fa2a_.CurrentSymbol,
                _fa1e_.CurrentSymbol, _fa1f_.CurrentSymbol, _fa27_.CurrentSymbol, _fa26_.CurrentSymbol);
        }

		/// <summary>
		/// Create the new void pneumatic plate based on existing plate
		/// </summary>
		/// <param name="layers"></param>
		/// <param name="lc"></param>
		/// <param name="x"></param>
		/// <returns></returns>
		private FTComponent.ComponentGraphics.GraphicsLayer _f86c_(ArrayList layers, FTComponent lc, double x)
		{
			// Clones the first layer of lc, shifts it by x and appends it. Unlike _f86d_, x is not
			// advanced. The clone is returned so the caller can adjust it further.
			FTComponent.ComponentGraphics.GraphicsLayer tmp = lc.GraphProps.Layers[0].Clone(true, true);
			tmp.reference_x += x;
			layers.Add(tmp);
            return tmp;
		}
		
		/// <summary>
		/// Create the new void plate
		/// </summary>
		/// <param name="body">component reference</param>
		/// <param name="layers"></param>
		/// <param name="x"></param>
		/// <param name="count"></param>
		private static void _f86d_(FTComponent body, ArrayList layers, ref double x, ref int count)
		{
			// Each call places a clone at x and then advances x by its width, so repeated calls
			// lay layers side by side. For example, with x at 0 and a width of 10, the layer goes
			// at 0 and x becomes 10.
			FTComponent.ComponentGraphics.GraphicsLayer tmp = body.GraphProps.Layers[0].Clone(true, true);
			tmp.reference_x += x;
			RectangleD rect = tmp.GetRealExtent();
			layers.Add(tmp);
            count++;
            x += rect.Width;
		}
		
		/// <summary>
		/// Ejecuta lo necesario para actualizar un componente. Lo actualiza y repinta
		/// </summary>
		private void _f86e_()
		{
			// recuperar / actualizar componente plantilla para renderizado
			FTComponent org_comp = circ._f3e2_(_f5a_);

			// If the circuit no longer has the component for _f5a_, the dialog closes instead of
			// drawing.
			if (org_comp == null)
			{
				Close();
				return;
			}

			// The preview works on a clone, so the circuit's component is never changed. The
			// clone's group parent is cleared, its rotation set to 0 and _f0_/_f1_ set to 1 before
			// the options are applied.
			FTComponent tmp_comp = org_comp.Clone(true, true, true);
			tmp_comp.GroupParent = null;
			tmp_comp.GraphProps.rotation = 0;
			tmp_comp.GraphProps._f0_ = tmp_comp.GraphProps._f1_ = 1;
			// Passes false, so connector objects are not removed for the preview.
			_f859_(tmp_comp, _f809_, false);

			// actualizando el estado general
            _fa3a_.Enabled = _f858_();
			DrawPreview(tmp_comp);
		}
		
		/// <summary>
		/// Actualización manual de gráficos debido a selecciones de radiobuttons
		/// </summary>
		/// <param name="sender"></param>
        /// <param name="e"></param>
        private void _f86e_(object sender, EventArgs e) => _f86e_();

		/// <summary>
		/// Actualiza los símbolos dependiendo de las características
		/// </summary>
		/// <param name="body">Referencia grafica</param>
		private void _f86f_(SymbolsCombo body)
		{
            // Choosing none for body two, three or four clears that body's position check box and
            // disables it.
            if (ReferenceEquals(body, _fa1f_))
            {
                if(body.CurrentSymbol == null)
                    _fa31_.Checked = false;
                _fa31_.Enabled = _fa1f_.CurrentSymbol != null;
            }
            else if (ReferenceEquals(body, _fa27_))
            {
                if (body.CurrentSymbol == null)
                    _fa30_.Checked = false;
                _fa30_.Enabled = _fa27_.CurrentSymbol != null;
            }
            else if (ReferenceEquals(body, _fa26_))
			{
                if (body.CurrentSymbol == null)
                    _fa2f_.Checked = false;
                _fa2f_.Enabled = _fa26_.CurrentSymbol != null;
            }

            // If none of the other bodies is marked, the first body is marked, so one position is
            // always checked.
            if (!_fa31_.Checked && !_fa30_.Checked && !_fa2f_.Checked)
				_fa32_.Checked = true;

			// actualizar dibujo y objeto
			_f86e_();
        }

		/// <summary>
		/// Actualiza los símbolos dependiendo de las características
		/// </summary>
		/// <param name="body">Referencia grafica</param>
		private void _f870_(SymbolsCombo body)
		{
			// actualizar dibujo y objeto
			_f86e_();
		}

		#region Utiles
		private string ConvertLength(double v, ComboBox combo)
		{
			try
			{
				// Converts v to the unit named by the combo's text. Any failure, such as an
				// unknown unit, returns an empty string.
				double d = FTConvert._f2fea_(v, FTConvert.GetFTUnitLength(combo.Text));

				// Removes floating-point noise. For example, 12.700000000000001 lies within 1e-12
				// of 12.7, so it is rounded and printed as "12.7".
				if (Math.Abs(d - Math.Round(d, 3)) < 0.000000000001)
					d = Math.Round(d, 10);

				return string.Format(_f3a_, "{0:G29}", d);
			}
			catch
			{
				return "";
			}
        }

		private double ConvertLength(string str, ComboBox combo)
		{
			try
			{
				// A comma is accepted as the decimal separator, so "12,5" parses as 12.5. An empty
				// or unparsable string gives 0.
				var v = string.IsNullOrEmpty(str) ? 0 : double.Parse(str.Replace(',', '.'), _f3a_);

				return FTConvert.Value2PX(v, FTConvert.GetFTUnitLength(combo.Text));
			}
			catch
			{
				return 0;
			}
        }

		private void _f872_(ComboBox combo)
		{
			try
			{
				combo.Items.Clear();
				combo.Items.AddRange(FTConvert.GetUnitLengthList());

				// Unit_Modul is never shown as the default; mm is selected instead.
				if (mainWindow.SharedSettings._f1113_ == FTUnitLength.Unit_Modul)
					combo.Text = FTConvert.GetUnitLengthStr(FTUnitLength.Unit_mm);
				else
					combo.Text = FTConvert.GetUnitLengthStr(mainWindow.SharedSettings._f1113_);
			}
			catch { }
		}

		private void _f873_(ComboBox combo)
		{
			// Unlike _f872_, this only fills the list and leaves the combo text unchanged.
			combo.Items.Clear();
			combo.Items.AddRange(FTConvert.GetUnitLengthList());
		}

		private void _f874_(ComboBox combo)
		{
			combo.Items.Clear();
			combo.Items.AddRange(FTConvert._f2ff1_());
		}

		public void _f875_(string id)
		{
			// The id comes first, then two spaces, then the translated title.
			Text = id + "  " + SharedResources.TransProg("~TitleObjectProperties");
		}
		#endregion

		private void _f876_(FTComponent comp)
		{
			// Runs only when SharedResources reports the CustomLanguages entry. A component
			// without a text box hides _faad_ and skips the rest.
			if (SharedResources._f24ff_(SharedResources._f24f9_.CustomLanguages))
			{
                if (comp.GraphProps.text_box == null)
                {
                    _faad_.Visible = false;
                    return;
                }
				
				// The name defaults to the circuit's value for prj. A non-null _f110d_ on the text
				// box replaces it.
				string name = circ._f2129_(prj);
				try { 
					if(comp.GraphProps.text_box._f110d_ != null)
						name = comp.GraphProps.text_box._f110d_;
				} catch { }

				_faaf_.Items.Clear();

				var m = circ._f2128_(prj);

				try
				{
					var ary = SharedResources._f2593_(m, _f80c_);

					if (ary != null)
					{
						foreach (var item in ary)
						{
							_faaf_.Items.Add(item);

							// The item whose _f1fc4_ equals the name is selected. If none matches,
							// the first item is selected.
							if (name == item._f1fc4_)
								_faaf_.SelectedItem = item;
						}

						if (_faaf_.SelectedIndex < 0)
							_faaf_.SelectedIndex = 0;
					}
				}
				catch { }

				// _faae_ is checked when the text box has no _f110d_. The combo is enabled only
				// when _faae_ is unchecked and has items.
				_faae_.Checked = comp.GraphProps.text_box._f110d_ == null;
				_faaf_.Enabled = !_faae_.Checked && _faaf_.Items.Count > 0;
            }
        }
	}
}
