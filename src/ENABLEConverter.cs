/*
 * Builds EnergyPlus input (IDF) object lists for ENABLE models and adjusts them before writing
 * them out as text. CreateNewIDF assembles a building floor by floor from text templates held by
 * ENABLEMain. It fills *%...%* tokens, parses each chunk into IDFObject lists and merges them into
 * one list. CreateENABLEObjectstoIDF takes an object list through a fixed order of steps: it
 * inserts climate-zone objects and insulation values from ASHRAE.dat, swaps known compact
 * schedules and adds night ventilation objects, can overwrite sized fields from a prior baseline
 * simulation, and finally writes every field set as one IDF object. Each IDFObject holds one field
 * set per instance of its object type, and most steps edit those field sets in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ENABLE
{
    /// <summary>
    /// ENABLEConverter class containing changes required for ENABLE transformations
    /// </summary>
    class ENABLEConverter : ENABLEParams
    {
        /// <summary>
        /// Protected and empty, so instances come only from derived classes.
        /// </summary>
        protected ENABLEConverter()
        {
        }

        /// <summary>
        /// Main function in change over to ENABLE
        /// </summary>
        /// <param name="idfObjects"></param>
        /// <returns></returns>
        protected string CreateENABLEObjectstoIDF(List<IDFObject> idfObjects)
        {
            // Collects the finished text. Only the last loop fills it, after all list edits are
            // done, so the output reflects every change made by the steps above.
            var idfText = new System.Text.StringBuilder();

            //Create ASHRAE objects from ashrae.dat file, this function sets the objects at the top of the idf
            ASHRAEObjects(idfObjects);

            //Replace any EnergyPlus specific schedule strings such as CLGSETP_SCH, HTGSETP_SCH, INFIL_QUARTER_ON_SCH
            ReplaceEPObjects(idfObjects);

            //Replace existing autosized values with stored values in a dictionary, based on running an EnergyPlus simulation first
            //This function must always remain second to last
            if (!AutosizeValues && BaselineInputs != null) ReplaceAutosizedValues(idfObjects);

            //Must always stay last
            foreach (IDFObject idfObject in idfObjects)
            {
                // FieldObjectData holds one field list per instance, so each instance is written
                // as its own object block that repeats the object type name.
                foreach (var fieldObject in idfObject.FieldObjectData)
                {
                    // Each block gets its own builder so that the last comma of just this block
                    // can be found and turned into the closing semicolon.
                    var sb = new StringBuilder();
                    // The block opens with the object type name followed by a comma, as IDF syntax
                    // expects.
                    sb.Append(idfObject.Name).AppendLine(",");
                    foreach (var singleFieldObject in fieldObject)
                    {
                        var value = singleFieldObject.Value;
                        // A value that is a key in ParamReplaceDict is swapped for its mapped text
                        // when written. The *%NightVentFanEfficiency%* and
                        // *%NightVentPressureRise%* values set in ReplaceEPObjects rely on this
                        // lookup.
                        if (ParamReplaceDict.ContainsKey(value)) value = ParamReplaceDict[value];
                        // Pads values so the field-name comments line up in a column. For
                        // "autosize" (8 characters) padCount is 16, giving 16 spaces after the
                        // comma. A value of 23 or more characters gives padCount of 1 or less and
                        // gets a single space.
                        var padCount = 24 - value.Length;
                        sb.Append("    ")
                            .Append(value)
                            .Append(",")
                            .Append(padCount > 1 ? new string(' ', padCount) : " ")
                            .AppendLine(singleFieldObject.Name);
                    }
                    // Finds the last comma in the block. The Replace below runs only from that
                    // index to the end, so just that comma becomes ';' and the object is closed.
                    var removeIndex = sb.ToString().LastIndexOf(',');
                    idfText.AppendLine(sb.Replace(',', ';', removeIndex, sb.Length - removeIndex).ToString());
                }
            }
            // Instances come out in list order, so the insert positions chosen by ASHRAEObjects
            // and ReplaceEPObjects decide where objects appear in the file.
            return idfText.ToString();
        }

        /// <summary>
        /// Funcntion used to create new ashrae compliant envelope materials and constructions for new construction analysis
        /// </summary>
        /// <param name="idfObjectList"></param>
        private void ASHRAEObjects(List<IDFObject> idfObjectList)
        {
            const string ashraeResourceName = "ASHRAE.dat";

            // Reads the ASHRAE.dat resource as a dictionary keyed by climate zone, holding
            // per-building-type standard data. Only the entry for the current ClimateZone is used
            // below.
            var ashraeStdList = Utilities.DeserializeResource<Dictionary<string, ASHRAEZonesByType>>(ashraeResourceName);
            // SingleOrDefault gives null when ClimateZone has no entry. Every step below checks
            // ashraeStd for null, so an unknown zone leaves constructions, materials and the
            // object list unchanged.
            var ashraeStd = (from output in ashraeStdList where output.Key == ClimateZone select output.Value).SingleOrDefault();

            // Flattens every Construction instance into one new list of field lists. The field
            // lists themselves are the ones held in idfObjectList.
            var materialConstructionObjectList = (from output in idfObjectList where output.Name == "Construction" from output2 in output.FieldObjectData select output2).ToList();

            for (int i = 0; i < materialConstructionObjectList.Count; i++)
            {
                // Field 0 of a construction field set is its name. Only the four names below are
                // looked up in the ASHRAE data.
                switch (materialConstructionObjectList[i][0].Value)
                {
                    case ("Steel Frame Non-res Ext Wall"):
                    case ("IEAD Non-res Roof"):
                    case ("Mass Non-res Ext Wall"):
                    case ("Attic Non-res Floor"):
                        {
                            if (ashraeStd != null)
                            {
                                // From the New2004 ASHRAE objects for the current BuildingType,
                                // picks the Construction field set that has any field equal to
                                // this construction's name. SingleOrDefault throws if two field
                                // sets match.
                                var materialConstructionObject = (from output in ashraeStd.BuildingTypes[BuildingType].New2004.ASHRAEObjects
                                                                  where output.Name == "Construction"
                                                                  from output2 in output.FieldObjectData
                                                                  from output3 in output2
                                                                  where output3.Value == materialConstructionObjectList[i][0].Value
                                                                  select output2).SingleOrDefault();
                                // Replaces the entry in the gathered list, so the loop below reads
                                // the ASHRAE field set instead of the model's own for these four
                                // names.
                                materialConstructionObjectList[i] = materialConstructionObject;
                            }
                            break;
                        }
                }
            }

            foreach (var materialConstructionObject in materialConstructionObjectList)
            {
                // ToList makes a new list but holds the same field objects, so setting Value below
                // changes each field where it lives.
                var materialConstructionObjectNew = materialConstructionObject.ToList();

                var materialConstructionName = materialConstructionObjectNew.ElementAt(0).Value;
                switch (materialConstructionName)
                {
                    case "Steel Frame Non-res Ext Wall":
                        {
                            // Field 2 receives the ASHRAE wall insulation value formatted with
                            // four decimals. For example, 0.05 is written as "0.0500".
                            if (ashraeStd != null) materialConstructionObjectNew.ElementAt(2).Value = String.Format("{0:0.0000}", ashraeStd.BuildingTypes[BuildingType].New2004.WallInsulation);
                            break;
                        }

                    // These two cases match material names. A Construction whose name equals
                    // either one would also get the roof insulation value in field 2.
                    case "IEAD NonRes Roof Insulation":
                    case "AtticFloor NonRes Insulation":
                        {
                            if (ashraeStd != null) materialConstructionObjectNew.ElementAt(2).Value = String.Format("{0:0.0000}", ashraeStd.BuildingTypes[BuildingType].New2004.RoofInsulation);
                            break;
                        }
                }
            }

            // Applies the same in-place edit to Material instances. Wall insulation materials get
            // the ASHRAE wall value, and roof and attic insulation materials get the roof value,
            // each in field 2 with four decimals.
            var materialObjectList = (from output in idfObjectList where output.Name == "Material" from output2 in output.FieldObjectData select output2);
            foreach (var materialObject in materialObjectList)
            {
                var materialObjectNew = materialObject.ToList();

                var materialName = materialObjectNew.ElementAt(0).Value;
                switch (materialName)
                {
                    case "Steel Frame NonRes Wall Insulation":
                    case "Mass NonRes Wall Insulation":
                        {
                            if (ashraeStd != null) materialObjectNew.ElementAt(2).Value = String.Format("{0:0.0000}", ashraeStd.BuildingTypes[BuildingType].New2004.WallInsulation);
                            break;
                        }

                    case "IEAD NonRes Roof Insulation":
                    case "AtticFloor NonRes Insulation":
                        {
                            if (ashraeStd != null) materialObjectNew.ElementAt(2).Value = String.Format("{0:0.0000}", ashraeStd.BuildingTypes[BuildingType].New2004.RoofInsulation);
                            break;
                        }
                }
            }

            // All object insertions need the climate-zone data, so a zone missing from ASHRAE.dat
            // adds no objects.
            if (ashraeStd != null)
            {
                // The common objects are taken from the climate-zone data. Types with a single
                // instance use SingleOrDefault, which throws if the data holds two objects of that
                // name. The other types are kept as lists in data order.
                var addIdfObject = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "Site:Location").SingleOrDefault();
                var bDesignDays = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "SizingPeriod:DesignDay").ToList();
                var bGroundTemp = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "Site:GroundTemperature:BuildingSurface").SingleOrDefault();
                var bWaterTemp = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "Site:WaterMainsTemperature").ToList();
                var bTariff = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Tariff").ToList();
                var bQualify = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Qualify").ToList();
                var bCharge = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Charge:Simple").ToList();
                var bBlock = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Charge:Block").ToList();
                var bRatchet = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Ratchet").ToList();
                var bVariable = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Variable").ToList();
                var bComputation = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "UtilityCost:Computation").ToList();
                var bFuelFactors = ashraeStd.CommonASHRAEObjects.Where(output => output.Name == "FuelFactors").ToList();

                // Anchor for the location and design days. If no ConvergenceLimits object is
                // present, the anchor is null. While the list holds no null entry, IndexOf then
                // returns -1 and the location goes in at index 0.
                var idfObjectToInsertAfter = idfObjectList.Where(output => output.Name == "ConvergenceLimits").SingleOrDefault();

                //Insert object at beginning of idf so that weather file gets the location specific information
                idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + 1, addIdfObject);

                // Offsets start at 2 because the location already sits at anchor + 1. IndexOf is
                // recomputed for each insert. With ConvergenceLimits at index 10, the location
                // lands at 11 and two design days at 12 and 13, in data order.
                int j = 2;
                foreach (var bDesignDay in bDesignDays)
                {
                    idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + j, bDesignDay);
                    j++;
                }

                //Insert object after daylight saving time object for year indepenedent ground temperature modeling
                idfObjectToInsertAfter = idfObjectList.Where(output => output.Name == "RunPeriodControl:DaylightSavingTime").SingleOrDefault();

                // Ground temperature goes directly after the daylight saving object. Water mains
                // temperatures follow from offset 2, in the same anchor-plus-offset pattern as the
                // design days.
                idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + 1, bGroundTemp);

                j = 2;
                foreach (var bWaterTempObject in bWaterTemp)
                {
                    idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + j, bWaterTempObject);
                    j++;
                }

                // Cost objects go after the run of Curve:Biquadratic objects. The index of the
                // first curve plus the curve count reaches the slot past the last one when the
                // curves sit together. With the first curve at 40 and 3 curves, the first tariff
                // goes to 43 and the next object to 44.
                var biquadraticObjectList = (from output in idfObjectList where output.Name == "Curve:Biquadratic" select output).ToList();
                idfObjectToInsertAfter = biquadraticObjectList.FirstOrDefault();

                // j is not reset between the groups below. Tariff, qualify, charge, block,
                // ratchet, variable and computation objects therefore come out in that order, one
                // after another, from the first index past the run.
                j = 0;
                if (bTariff.Count > 0)
                {
                    foreach (var bTariffObject in bTariff)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bTariffObject);
                        j++;
                    }
                }

                if (bQualify.Count > 0)
                {
                    foreach (var bQualifyObject in bQualify)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bQualifyObject);
                        j++;
                    }
                }

                if (bCharge.Count > 0)
                {
                    foreach (var bChargeObject in bCharge)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bChargeObject);
                        j++;
                    }
                }

                if (bBlock.Count > 0)
                {
                    foreach (var bBlockObject in bBlock)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bBlockObject);
                        j++;
                    }
                }

                if (bRatchet.Count > 0)
                {
                    foreach (var bRatchetObject in bRatchet)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bRatchetObject);
                        j++;
                    }
                }

                if (bVariable.Count > 0)
                {
                    foreach (var bVariableObject in bVariable)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bVariableObject);
                        j++;
                    }
                }

                if (bComputation.Count > 0)
                {
                    foreach (var bComputationObject in bComputation)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + biquadraticObjectList.Count() + j, bComputationObject);
                        j++;
                    }
                }


                // Fuel factor objects follow EnvironmentalImpactFactors from offset 1, in data
                // order.
                idfObjectToInsertAfter = idfObjectList.Where(output => output.Name == "EnvironmentalImpactFactors").SingleOrDefault();

                j = 1;
                foreach (var bFuelFactorsObject in bFuelFactors)
                {
                    idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + j, bFuelFactorsObject);
                    j++;
                }

                //Step 2: Window SHGC objects
                if (BuildingAge == "New2004" && ReferenceWindowChecker())
                {
                    // Runs only for New2004 buildings that use the reference window on at least
                    // one side. The ASHRAE simple glazing objects go directly after the Material
                    // object. SingleOrDefault there expects at most one Material object, whose
                    // field sets hold all material instances.
                    var bWindowMaterialSimpleGlazingObjectList = ashraeStd.BuildingTypes[BuildingType].New2004.ASHRAEObjects.Where(output => output.Name == "WindowMaterial:SimpleGlazingSystem");
                    idfObjectToInsertAfter = idfObjectList.Where(output => output.Name == "Material").SingleOrDefault();

                    j = 1;
                    foreach (var bWindowMaterialSimpleGlazing in bWindowMaterialSimpleGlazingObjectList)
                    {
                        idfObjectList.Insert(idfObjectList.IndexOf(idfObjectToInsertAfter) + j, bWindowMaterialSimpleGlazing);
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Function returns true if reference window is being used
        /// </summary>
        /// <returns></returns>
        private bool ReferenceWindowChecker()
        {
            // Checks the four facade window types in turn and returns true at the first one set to
            // Window_Reference. Returns false only when none of them is.
            if (SouthWinType == "Window_Reference") return true;
            if (EastWinType == "Window_Reference") return true;
            if (NorthWinType == "Window_Reference") return true;
            if (WestWinType == "Window_Reference") return true;
            return false;
        }


        /// <summary>
        /// Function that replaces non-compliant EnergyPlus objects with ENABLE objects such as combining two schedules into one,
        /// or replacing schedules with ENABLE ones, such as hvac schedule which disparages between heating and cooling seasons with one value for the whole year
        /// </summary>
        /// <param name="idfObjectList"></param>
        private void ReplaceEPObjects(List<IDFObject> idfObjectList)
        {
            // A Schedule:Compact object holds its compact schedules as field sets. Field set i is
            // replaced whole when any of its fields equals one of the five known schedule names.
            foreach (var compactSchedule in idfObjectList.Where(i => i.Name == "Schedule:Compact"))
            {
                for (int i = 0; i < compactSchedule.FieldObjectData.Count; i++)
                {

                    // FieldObjectData[i] is read once when this foreach starts. Assigning a new
                    // list to slot i inside the loop therefore does not disturb the enumeration,
                    // and the remaining fields of the old list are still scanned.
                    foreach (var singleFieldObject in compactSchedule.FieldObjectData[i])
                    {
                        switch (singleFieldObject.Value)
                        {
                            case "CLGSETP_SCH":
                                {
                                    // The stored setpoint, infiltration, HVAC operation or damper
                                    // schedule takes over the whole field set, name included.
                                    compactSchedule.FieldObjectData[i] = (List<IDFFieldObject>)CoolingSetpointSchedule.Copy();
                                    break;
                                }
                            case "HTGSETP_SCH":
                                {
                                    compactSchedule.FieldObjectData[i] = (List<IDFFieldObject>)HeatingSetpointSchedule.Copy();
                                    break;
                                }
                            case "INFIL_QUARTER_ON_SCH":
                                {
                                    compactSchedule.FieldObjectData[i] = (List<IDFFieldObject>)InfiltrationQuarterOnSchedule.Copy();
                                    break;
                                }
                            case "HVACOperationSchd":
                                {
                                    compactSchedule.FieldObjectData[i] = (List<IDFFieldObject>)HVACOperationSchedule.Copy();
                                    break;
                                }
                            case "MinOA_MotorizedDamper_Sched":
                                {
                                    compactSchedule.FieldObjectData[i] = (List<IDFFieldObject>)MinOAMotorizedDamperSchedule.Copy();
                                    break;
                                }
                        }
                    }

                }
                //Create night vent sched and vent temp sched
                if (NightVent)
                {
                    // NightVentSched is a fraction schedule: 0 through 3/31, then through 9/30 it
                    // is 1.0 from 1:00 to 7:00 Monday to Thursday and 0 at other hours and on
                    // other day types, then 0 again through 12/31. It is added to each
                    // Schedule:Compact object this loop visits.
                    var nightVent = new List<IDFFieldObject>
                    {
                        new IDFFieldObject {Value = "NightVentSched", Name = "!- Name"},
                        new IDFFieldObject {Value = "Fraction", Name = "!- Schedule Type Limits Name"},
                        new IDFFieldObject {Value = "Through: 3/31", Name = "!- Field 1"},
                        new IDFFieldObject {Value = "For: Alldays", Name = "!- Field 2"},
                        new IDFFieldObject {Value = "Until: 24:00,0.00", Name = "!- Field 3"},
                        new IDFFieldObject {Value = "Through: 9/30", Name = "!- Field 5"},
                        new IDFFieldObject
                        {
                            Value = "For: Monday Tuesday Wednesday Thursday",
                            Name = "!- Field 6"
                        },
                        new IDFFieldObject {Value = "Until: 1:00,0.00", Name = "!- Field 7"},
                        new IDFFieldObject {Value = "Until: 7:00,1.00", Name = "!- Field 9"},
                        new IDFFieldObject {Value = "Until: 24:00,0.00", Name = "!- Field 11"},
                        new IDFFieldObject
                        {
                            Value =
                                "For: Friday Weekends Holidays SummerDesignDay WinterDesignDay CustomDay1 CustomDay2",
                            Name = "!- Field 13"
                        },
                        new IDFFieldObject {Value = "Until: 24:00,0.00", Name = "!- Field 14"},
                        new IDFFieldObject {Value = "Through: 12/31", Name = "!- Field 16"},
                        new IDFFieldObject {Value = "For: Alldays", Name = "!- Field 17"},
                        new IDFFieldObject {Value = "Until: 24:00,0.00", Name = "!- Field 18"},
                    };

                    compactSchedule.FieldObjectData.Add(nightVent);

                    // VentTempSched holds 18.0 for every day of the year. The availability
                    // managers built below refer to both new schedules by name.
                    var ventTemp = new List<IDFFieldObject>
                    {
                        new IDFFieldObject {Value = "VentTempSched", Name = "!- Name"},
                        new IDFFieldObject {Value = "Temperature", Name = "!- Schedule Type Limits Name"},
                        new IDFFieldObject {Value = "Through: 12/31", Name = "!- Field 1"},
                        new IDFFieldObject {Value = "For: Alldays", Name = "!- Field 2"},
                        new IDFFieldObject {Value = "Until: 24:00,18.0", Name = "!- Field 3"},
                    };
                    compactSchedule.FieldObjectData.Add(ventTemp);

                }
            }

            // The rest of the night ventilation setup runs once, outside the schedule loop. It
            // pairs each HVAC system with a night ventilation availability manager and a fan
            // performance entry.
            if (NightVent)
            {
                // Each assignment list instance gets a second availability manager entry, numbered
                // in instance order. With a non-VAV system, the third instance names "PSZ-AC:3
                // NightVent Availability Manager", matching a name created further down.
                foreach (var night in idfObjectList.Where(i => i.Name == "AvailabilityManagerAssignmentList"))
                {
                    // The counter restarts at 1 for each assignment list object.
                    var hvacCountNight = 1;
                    foreach (var extra in night.FieldObjectData)
                    {
                        extra.Add(new IDFFieldObject { Value = "AvailabilityManager:NightVentilation", Name = "!- Availability Manager 2 Object Type" });
                        extra.Add(new IDFFieldObject { Value = (HVACType == "VAV" ? "VAV-MZ:" : "PSZ-AC:") + hvacCountNight + " NightVent Availability Manager", Name = "!- Availability Manager 2 Name" });
                        hvacCountNight++;
                    }
                }

                // SingleOrDefault throws if more than one object of these three fan types exists.
                // With none, neither the fan performance object nor the night ventilation managers
                // are made.
                var fanSystem = idfObjectList.Where(output => output.Name == "Fan:VariableVolume" || output.Name == "Fan:OnOff" || output.Name == "Fan:ConstantVolume").SingleOrDefault();
                if (fanSystem != null)
                {
                    // One fan performance entry per fan instance. The fan name follows the system
                    // numbering, for example "VAV-MZ:2_Fan" for the second VAV system.
                    var hvacCountNight = fanSystem.FieldObjectData.Count;

                    var fanPerformance = new IDFObject();
                    fanPerformance.Name = "FanPerformance:NightVentilation";
                    var lines = new List<List<IDFFieldObject>>();
                    for (int i = 0; i < hvacCountNight; i++)
                    {
                        var hvacLoopCount = i + 1;
                        // Efficiency and pressure rise stay as *%...%* tokens here and are
                        // resolved through the ParamReplaceDict lookup when the text is written.
                        var fanPerformanceData = new List<IDFFieldObject>
                        {
                            new IDFFieldObject { Value = (HVACType == "VAV" ? "VAV-MZ:" : "PSZ-AC:") + hvacLoopCount + "_Fan", Name = "!- Fan Name" },
                            new IDFFieldObject { Value = "*%NightVentFanEfficiency%*", Name = "!- Fan Efficiency"},
                            new IDFFieldObject { Value = "*%NightVentPressureRise%*", Name = "!- Pressure Rise {Pa}"},
                            new IDFFieldObject { Value = "autosize", Name = "!- Maximum Flow Rate {m3/s}"}, 
                            new IDFFieldObject { Value = "0.91", Name = "!- Motor Efficiency"},
                            new IDFFieldObject { Value = "1.0", Name = "!- Motor in Airstream Fraction"}
                        };

                        lines.Add(fanPerformanceData);
                    }
                    fanPerformance.FieldObjectData = lines;
                    // The new object goes directly after the fan object.
                    idfObjectList.Insert(idfObjectList.IndexOf(fanSystem) + 1, fanPerformance);


                    // When a NightCycle availability manager exists, its instance count sets how
                    // many night ventilation managers are made. Otherwise the fan count is kept.
                    var availabilityManagerObject = idfObjectList.Where(output => output.Name == "AvailabilityManager:NightCycle").SingleOrDefault();
                    if (availabilityManagerObject != null) hvacCountNight = availabilityManagerObject.FieldObjectData.Count;

                    var availabilityManager = new IDFObject();
                    availabilityManager.Name = "AvailabilityManager:NightVentilation";
                    // Integer division gives the number of systems per floor level. The model has
                    // at most three levels (bot, mid and top), however many floors there are. For
                    // 15 PSZ systems on 3 levels that is 5, so system i = 7 maps to level index 1.
                    // For 3 VAV systems on 3 levels it is 1, so each system maps to its own level.
                    var systemsPerFloorLevel = hvacCountNight / Math.Min(NumberOfFloors, FloorLevels.Length);
                    lines = new List<List<IDFFieldObject>>();
                    for (int i = 0; i < hvacCountNight; i++)
                    {
                        var hvacLoopCount = i + 1;
                        // Integer division maps system i to its floor level index. The manager's
                        // control zone is perimeter zone 3 on that level.
                        var floorLevelIndex = i / systemsPerFloorLevel;
                        var availabilityManagerData = new List<IDFFieldObject>
                        {
                            new IDFFieldObject { Value = (HVACType == "VAV" ? "VAV-MZ:" : "PSZ-AC:") + hvacLoopCount + " NightVent Availability Manager", Name = "!- Name" },
                            new IDFFieldObject { Value = "NightVentSched", Name = "!- Applicability Schedule Name"},
                            new IDFFieldObject { Value = "HVACOperationSchd", Name = "!- Fan Schedule Name"},
                            new IDFFieldObject { Value = "VentTempSched", Name = "!- Ventilation Temperature Schedule Name"}, 
                            new IDFFieldObject { Value = "2.0", Name = "!- Ventilation Temperature Difference {deltaC}"},
                            new IDFFieldObject { Value = "15.0", Name = "!- Ventilation Temperature Low Limit {C}"},
                            new IDFFieldObject { Value = "0.3333", Name = "!- Night Venting Flow Fraction"},
                            new IDFFieldObject { Value = "Perimeter_" + FloorLevels[floorLevelIndex] + "_ZN_3", Name = "!- Control Zone Name"},
                        };

                        lines.Add(availabilityManagerData);
                    }
                    availabilityManager.FieldObjectData = lines;
                    // Inserted after the NightCycle object. With no such object the anchor is
                    // null; while no null entry is present, IndexOf gives -1 and the manager goes
                    // to the front of the list.
                    idfObjectList.Insert(idfObjectList.IndexOf(availabilityManagerObject) + 1, availabilityManager);
                }

            }
        }

        /// <summary>
        /// Function used to create new ENABLE based idf
        /// </summary>
        /// <returns>Returns the idf text created from the assembled objects</returns>
        public string CreateNewIDF()
        {
            // The IDF instance here only parses template text into IDFObject lists and writes the
            // final text. It is built from a default ENABLEInputs, while the building choices come
            // from this class's own properties.
            var idf = new IDF(new ENABLEInputs());

            string[] zoneFloorLevels;
            string[] spaces;


            // Both layouts use the same levels and zone patterns. The '*' in each pattern is
            // replaced with the level name, so "Perimeter_*_ZN_2" on the ground level becomes
            // "Perimeter_bot_ZN_2". spaces[0] is the core zone, so loop index k = 1 handles the
            // core.
            if (ZoneLayout == "Five_Zone")
            {
                zoneFloorLevels = new[] { "bot", "mid", "top", "attic" };

                spaces = new[]
                {
                    "Core_*_ZN_5", "Perimeter_*_ZN_1", "Perimeter_*_ZN_2", "Perimeter_*_ZN_3", "Perimeter_*_ZN_4"
                };
            }
            else
            {
                zoneFloorLevels = new[] { "bot", "mid", "top", "attic" };

                spaces = new[]
                {
                    "Core_*_ZN_5", "Perimeter_*_ZN_1", "Perimeter_*_ZN_2", "Perimeter_*_ZN_3", "Perimeter_*_ZN_4"
                };
            }

            // Every parsed chunk is merged into this list in the order it is built below.
            var idfObjectList = new List<IDFObject>();

            // The builders are reused. Each one is filled, parsed, then emptied by setting Length
            // to 0, so no text from one level or zone carries into the next.
            var zoneInput = new StringBuilder();
            var plenumInput = new StringBuilder();
            var fenestrationInput = new StringBuilder();
            var hvacInput = new StringBuilder();
            var miscInput = new StringBuilder();
            var serviceHotWaterInput = new StringBuilder();
            var serviceHotWaterArrayLoadInput = new StringBuilder();
            // The splitter, return node, return path and ventilation builders gather lines across
            // a level's five zones. They are spliced into that level's HVAC text once its zone
            // loop ends.
            var hvacZoneSplitterInput = new StringBuilder();
            var hvacSystemInput = new StringBuilder();
            var hvacReturnPathInput = new StringBuilder();
            var hvacOutdoorAirMechanicalVentilationInput = new StringBuilder();

            // PlenumLayout is set again by the checks below, and its value selects plenum and roof
            // templates.
            PlenumLayout = "One_Zone";

            //Performance Curves
            // VAV uses the VAV curve set. Any other HVACType uses the PSZ-AC curves.
            var hvacCurve = HVACType == "VAV" ? "Reference_VAV" : "Reference_PSZ_AC";

            //Envelope Name and Limits
            var xWall = "Wall_" + WallType;
            // Roof and wall construction names are the chosen types with a prefix. The same names
            // later select construction text in ENABLEMain.Constructions.
            var xRoof = "Roof_" + RoofType;
            // The HashSet keeps each window type once, so four sides sharing one type add its
            // construction text only once at the end.
            var xWindowHashSet = new HashSet<string> { SouthWinType, EastWinType, NorthWinType, WestWinType };

            //Geometryies Updating
            int floorLoopCount;
            int floorCount;

            var roofStyleFlat = RoofStyle == "Flat";
            var roofStyleGable = RoofStyle == "Gable";

            // Only a flat roof with plenums uses the one-zone plenum geometry. Every other mix of
            // roof style and plenum flag, including a roof style that is neither Flat nor Gable,
            // uses the five-zone layout.
            var isPlenum = false;
            var isFiveZonePlenum = false;

            //Check if plenum layout needs to be changed
            if (Plenums && roofStyleFlat)
            {
                isPlenum = true;
                PlenumLayout = "One_Zone";
            }
            else if (!Plenums && roofStyleFlat)
            {
                isFiveZonePlenum = true;
                PlenumLayout = "Five_Zone";
            }
            else if (Plenums && roofStyleGable)
            {
                isFiveZonePlenum = true;
                PlenumLayout = "Five_Zone";
            }
            else if (!Plenums && roofStyleGable)
            {
                isFiveZonePlenum = true;
                PlenumLayout = "Five_Zone";
            }
            else
            {
                isFiveZonePlenum = true;
                PlenumLayout = "Five_Zone";
            }

            //Change floor loop variables based on number of floors
            if (NumberOfFloors == 1)
            {
                // floorLoopCount is how many levels are modeled, at most three. floorCount is the
                // index shift that makes the top modeled level name "attic" (index 3) as the level
                // above it. One floor: j = 0 gives 0 + 1 + 2 = 3. Two floors: j = 1 gives 1 + 1 +
                // 1 = 3. Three or more: j = 2 gives 2 + 1 + 0 = 3.
                floorLoopCount = 1;
                floorCount = 2;
            }
            else if (NumberOfFloors == 2)
            {
                floorLoopCount = 2;
                floorCount = 1;
            }
            else
            {
                // Any count other than 1 or 2, including zero or counts above three, gives three
                // modeled levels: bot, mid and top.
                floorLoopCount = 3;
                floorCount = 0;
            }

            // One pass per modeled level. j indexes zoneFloorLevels directly, so a two-floor
            // building uses bot and mid, with mid as its top level.
            for (int j = 0; j < floorLoopCount; j++)
            {
                //Zone Geometry, Surfaces, Thermostats, Zone Sizings

                zoneInput.Append(ENABLEMain.GeometryTypes[GeometryConfiguration + "_" + ZoneLayout]).AppendLine();

                #region Zone Input
                zoneInput.Replace("*%ZoneTypeHeight%*", Plenums ? "ZN" : "ZN_NoPlenum");
                zoneInput.Replace("*%ZoneFloorLevel%*", zoneFloorLevels[j]).Replace("*%ZoneType%*", "ZN").Replace("*%ZoneTotalFloorArea%*", "Yes");

                if (j == 0)
                {
                    // The ground level sits on the slab with multiplier 1.0. Its five per-zone
                    // floor boundary object tokens are blanked, since a Ground boundary names no
                    // adjacent surface.
                    zoneInput = zoneInput.Replace("*%ZoneMultiplier%*", "1.0").Replace("*%OutsideBoundaryZNFloor%*", "Ground").Replace("*%ZNFloorConstruction%*", "ext-slab");

                    for (int i = 1; i <= 5; i++)
                    {
                        zoneInput = zoneInput.Replace("*%OutsideBoundaryObjectZN" + i + "Floor%*", "");
                    }
                }
                else if (j == 1)
                {
                    // The level at j = 1 rests on the ground level's ceilings, and its zone
                    // multiplier token is not filled here. For zone 5, the floor names
                    // "Core_bot_Plenum_5_Ceiling" with plenums and "Core_bot_ZN_5_Ceiling"
                    // without.
                    zoneInput = zoneInput.Replace("*%OutsideBoundaryZNFloor%*", "Surface").Replace("*%ZNFloorConstruction%*", "INT-FLOOR-TOPSIDE");

                    for (int i = 1; i <= 5; i++)
                    {
                        zoneInput = zoneInput.Replace("*%OutsideBoundaryObjectZN" + i + "Floor%*", (i == 5 ? "Core_bot_" : "Perimeter_bot_") + (Plenums ? "Plenum_" : "ZN_") + i + "_Ceiling");
                    }
                }
                else if (j == 2)
                {
                    // The top of three levels rests on the mid level's ceilings in the same way,
                    // with multiplier 1.0.
                    zoneInput = zoneInput.Replace("*%ZoneMultiplier%*", "1.0").Replace("*%OutsideBoundaryZNFloor%*", "Surface").Replace("*%ZNFloorConstruction%*", "INT-FLOOR-TOPSIDE");
                    for (int i = 1; i <= 5; i++)
                    {
                        zoneInput = zoneInput.Replace("*%OutsideBoundaryObjectZN" + i + "Floor%*", (i == 5 ? "Core_mid_" : "Perimeter_mid_") + (Plenums ? "Plenum_" : "ZN_") + i + "_Ceiling");
                    }
                }

                // With plenums, the zone ceiling is the drop ceiling under the plenum. Without
                // plenums, the top level's ceiling is the roof and lower ceilings face the floor
                // above.
                if (Plenums)
                {
                    zoneInput.Replace("*%ZNCeilingConstruction%*", "DropCeiling");
                }
                else
                {
                    zoneInput.Replace("*%ZNCeilingConstruction%*", j == floorLoopCount - 1 ? xRoof : "INT-FLOOR-UNDERSIDE");
                }

                zoneInput.Replace("*%ZNIntWallConstruction%*", "int-walls").Replace("*%ZNExtWallConstruction%*", xWall);


                List<IDFObject> idfObjectTemp;
                if (Plenums)
                {
                    // With plenums, zone ceilings border the plenum of the same level, and a
                    // plenum is generated for each level.
                    zoneInput = zoneInput.Replace("*%ZoneCeilingBoundaryObject%*", "Plenum").Replace("*%ZoneCeilingBoundaryObjectFloorLevel%*", zoneFloorLevels[j]);

                    #region Plenum Input
                    if (isPlenum)
                    {
                        // isPlenum picks the one-zone plenum geometry. The five-zone case reuses
                        // the zone geometry template and fills it with plenum values.
                        plenumInput.Append(ENABLEMain.GeometryTypes["Plenums_" + GeometryConfiguration + "_" + PlenumLayout]).AppendLine();
                    }
                    else if (isFiveZonePlenum)
                    {
                        plenumInput.Append(ENABLEMain.GeometryTypes[GeometryConfiguration + "_" + ZoneLayout]).AppendLine();
                    }

                    plenumInput.Replace("*%ZoneFloorLevel%*", zoneFloorLevels[j]);

                    // The plenum's ceiling borders the zones of the next level; for the top plenum
                    // the floorCount shift makes this the attic level. Its total floor area token
                    // is set to No.
                    plenumInput.Replace("*%ZoneType%*", "Plenum").Replace("*%ZoneTypeHeight%*", "Plenum").Replace("*%ZoneCeilingBoundaryObject%*", "ZN").Replace("*%ZoneCeilingBoundaryObjectFloorLevel%*", zoneFloorLevels[j + 1 + (j == floorLoopCount - 1 ? floorCount : 0)]).Replace("*%OutsideBoundaryPlenumFloor%*", "Surface").Replace("*%ZoneTotalFloorArea%*", "No").Replace("*%ZoneAboveFloorLevel%*", zoneFloorLevels[j + 1 + (j == floorLoopCount - 1 ? floorCount : 0)]);

                    // The plenum multiplier is filled for the bot and top floors only; the mid
                    // plenum keeps the zone multiplier like the mid floor's zones.
                    if (j != 1) plenumInput = plenumInput.Replace("*%ZoneMultiplier%*", "1.0");

                    for (int i = 1; i <= 5; i++)
                    {
                        // Each plenum floor surface faces the ceiling of the zone below on the
                        // same level, for example "Perimeter_bot_ZN_2_Ceiling" for i = 2 on the
                        // ground level.
                        plenumInput.Replace("*%OutsideBoundaryObjectPlenum" + i + "Floor%*", (i == 5 ? "Core_" : "Perimeter_") + zoneFloorLevels[j] + "_ZN_" + i + "_Ceiling");
                    }

                    // Only the top plenum carries the roof construction.
                    plenumInput.Replace("*%PlenumCeilingConstruction%*", j == floorLoopCount - 1 ? xRoof : "INT-FLOOR-UNDERSIDE");

                    plenumInput.Replace("*%PlenumIntWallConstruction%*", "AIR-WALL").Replace("*%PlenumFloorConstruction%*", "DropCeiling").Replace("*%PlenumExtWallConstruction%*", xWall);


                    var plenumObjectList = idf.CreateObjects(plenumInput.ToString());

                    //Create zone thermostat objects
                    idfObjectTemp = idf.CreateObjects(zoneInput.ToString());

                    //Remove plenum location for roof
                    if (roofStyleFlat && j == floorLoopCount - 1)
                    {
                        // On a flat-roofed top level, plenum field sets whose name has both
                        // "Plenum" and "Ceiling" are removed; the roof block added after the floor
                        // loop supplies that level's roof. The loops run backwards so RemoveAt
                        // does not shift entries not yet checked.
                        for (int i = plenumObjectList.Count - 1; i >= 0; i--)
                        {
                            for (int j1 = plenumObjectList[i].FieldObjectData.Count - 1; j1 >= 0; j1--)
                            {
                                if (plenumObjectList[i].FieldObjectData[j1][0].Value.Contains("Plenum") && plenumObjectList[i].FieldObjectData[j1][0].Value.Contains("Ceiling")) plenumObjectList[i].FieldObjectData.RemoveAt(j1);
                            }
                        }
                    }
                    // Plenum objects are merged into the main list before the zone objects of the
                    // same level.
                    Utilities.CombineIDF(idfObjectList, plenumObjectList);
                    plenumInput.Length = 0;
                    #endregion
                    #endregion
                }
                else
                {
                    //Next line sets the ceiling boundary object to the zone above
                    zoneInput = zoneInput.Replace("*%ZoneCeilingBoundaryObject%*", "ZN").Replace("*%ZoneCeilingBoundaryObjectFloorLevel%*", zoneFloorLevels[j + 1 + (j == floorLoopCount - 1 ? floorCount : 0)]);

                    //Create zone thermostat objects here if plenum is false.
                    idfObjectTemp = idf.CreateObjects(zoneInput.ToString());

                    //Remove plenum location for roof
                    if (roofStyleFlat && j == floorLoopCount - 1)
                    {
                        // Without plenums, the same backward trimming removes the top level's zone
                        // ceiling surfaces, matched by "ZN" and "Ceiling" in the name.
                        for (int i = idfObjectTemp.Count - 1; i >= 0; i--)
                        {
                            for (int j1 = idfObjectTemp[i].FieldObjectData.Count - 1; j1 >= 0; j1--)
                            {
                                if (idfObjectTemp[i].FieldObjectData[j1][0].Value.Contains("ZN") && idfObjectTemp[i].FieldObjectData[j1][0].Value.Contains("Ceiling")) idfObjectTemp[i].FieldObjectData.RemoveAt(j1);
                            }
                        }
                    }
                }


                //Add zone objects to the idf object list
                Utilities.CombineIDF(idfObjectList, idfObjectTemp);
                zoneInput.Length = 0;


                #region Fenestration Surfaces

                // Strip windows for this level. The south door uses the south window construction
                // and is typed as a glass door.
                fenestrationInput.Append(ENABLEMain.FenestrationConfigs["Strip_" + GeometryConfiguration]).AppendLine()
                        .Replace("*%ZoneFloorLevel%*", zoneFloorLevels[j])
                        .Replace("*%SouthWinConstruction%*", SouthWinType)
                        .Replace("*%EastWinConstruction%*", EastWinType)
                        .Replace("*%NorthWinConstruction%*", NorthWinType)
                        .Replace("*%WestWinConstruction%*", WestWinType)
                        .Replace("*%SouthDoorConstruction%*", SouthWinType)
                        .Replace("*%DoorSurfaceType%*", "GlassDoor");

                var tempObjectList = idf.CreateObjects(fenestrationInput.ToString());

                // Above the ground level, field sets whose second field contains "Door" are
                // dropped, so doors exist only on the ground floor.
                if (j > 0)
                {
                    for (int i = tempObjectList.Count - 1; i >= 0; i--)
                    {
                        for (int j1 = tempObjectList[i].FieldObjectData.Count - 1; j1 >= 0; j1--)
                        {
                            if (tempObjectList[i].FieldObjectData[j1][1].Value.Contains("Door")) tempObjectList[i].FieldObjectData.RemoveAt(j1);
                        }
                    }
                }
                // Fenestration objects are merged after the level's plenum and zone objects.
                Utilities.CombineIDF(idfObjectList, tempObjectList);
                fenestrationInput.Length = 0;
                #endregion


                //Loop through number of zones
                for (int k = 1; k <= 5; k++)
                {
                    // One splitter outlet line per zone names the zone's VAV box inlet node, and
                    // the fifth zone ends with ';' to close the list. On the ground level, k = 2
                    // gives "Perimeter_bot_ZN_1 VAV Box Inlet Node Name,  !- Outlet 2 Node Name".
                    hvacZoneSplitterInput.Append(spaces[k - 1].Replace("*", zoneFloorLevels[j]) + " VAV Box Inlet Node Name" + (k != 5 ? "," : ";") + "  !- Outlet " + k + " Node Name").AppendLine();

                    // Uses the same pattern for return air nodes. These lines later feed the
                    // return plenum or the zone mixer.
                    hvacSystemInput.Append(spaces[k - 1].Replace("*", zoneFloorLevels[j]) + " Return Air Node Name" + (k != 5 ? "," : ";") + "  !- Inlet " + k + " Node Name").AppendLine();

                    // Adds ventilation lines per zone: zone name, outdoor air spec name, cooling
                    // effectiveness 1.0 and heating effectiveness 0.8. Except for the fifth zone,
                    // a blank effectiveness schedule field follows. The fifth zone's list ends
                    // after the heating value with ';'.
                    hvacOutdoorAirMechanicalVentilationInput.Append(spaces[k - 1].Replace("*", zoneFloorLevels[j]) + ",  !- Zone " + k + " Name").AppendLine().Append(@"SZ DSOA " + spaces[k - 1].Replace("*", zoneFloorLevels[j]) + ",  !- Design Specification Outdoor Air Object Name " + k).AppendLine().Append(@"1.0,                     !- Zone Air Distribution Effectiveness in Cooling Mode " + k + " {dimensionless}").AppendLine().Append(@"0.8" + (k != 5 ? "," : ";") + "                     !- Zone Air Distribution Effectiveness in Heating Mode " + k + " {dimensionless}").AppendLine().Append(@"" + (k != 5 ? "," + "                     !- Zone Air Distribution Effectiveness Schedule Name " : "")).AppendLine(k != 5 ? k.ToString() : "");

                    // VAV appends its zone-level template for each zone plus reheat or no-reheat
                    // terminal text. Other types append their per-zone system template with the
                    // main heating type.
                    hvacInput.Append(ENABLEMain.HVACTypes[HVACType + (HVACType == "VAV" ? "_ZoneLevel" : "")]).AppendLine();

                    if (HVACType == "VAV")
                    {
                        if (HVACReheat)
                        {
                            // Reheat adds a general reheat part and a part for the chosen reheat
                            // heating type, looked up through Enums.HeatingTypeCollection.
                            hvacInput.Append(ENABLEMain.HVACTypes[HVACType + @"_Reheat"]).Append(ENABLEMain.HVACTypes[HVACType + @"_Reheat_" + Enums.HeatingTypeCollection[HVACReheatType]]).AppendLine();
                        }
                        else
                        {
                            hvacInput.Append(ENABLEMain.HVACTypes[HVACType + @"_NoReheat"]).AppendLine();
                        }
                    }
                    else
                    {
                        hvacInput.Append(ENABLEMain.HVACTypes[HVACType + "_" + Enums.HeatingTypeCollection[HVACMainHeatingType]]).AppendLine();
                    }

                    //Replace hvac numbers and zone names
                    hvacInput.Replace("*%HVACNumber%*", HVACType == "VAV" ? (j + 1).ToString(System.Globalization.CultureInfo.InvariantCulture) : (k + (5 * j)).ToString(System.Globalization.CultureInfo.InvariantCulture));

                    // The HVAC number token, filled just before this line, is the level number for
                    // VAV (one system per level). For other types it is k + 5j (one system per
                    // zone), so the third zone on the top of three levels gives 3 + 10 = 13.
                    // Filling tokens right after each append keeps earlier zones' numbers fixed.
                    hvacInput.Replace("*%ZoneName%*", spaces[k - 1].Replace("*", zoneFloorLevels[j]));

                    #region HVAC Input Changes
                    //Add misc objects only for inputs with non-zero values
                    if (Convert.ToDouble(PeopleDensity) > 0)
                    {
                        // People, lights, equipment, infiltration and outdoor air objects are
                        // added per zone only when their input converts to a value above zero. A
                        // zero input leaves that object out.
                        miscInput.AppendLine(ENABLEMain.MiscObjects["People"]).AppendLine();
                    }

                    if (Convert.ToDouble(LightIntensity) > 0)
                    {
                        miscInput.AppendLine(ENABLEMain.MiscObjects["Lights"]).AppendLine();
                    }

                    if (Convert.ToDouble(ElectricalPlugIntensity) > 0)
                    {
                        miscInput.AppendLine(ENABLEMain.MiscObjects["ElecEquip"]).AppendLine();
                    }

                    if (Convert.ToDouble(AnnualAverageInfiltrationRate) > 0)
                    {
                        miscInput.AppendLine(ENABLEMain.MiscObjects["ZoneInfiltration"]).AppendLine();
                    }

                    if (Convert.ToDouble(OutsideAirVentilationPerPerson) > 0 || Convert.ToDouble(OutsideAirVentilationPerArea) > 0)
                    {
                        miscInput.AppendLine(ENABLEMain.MiscObjects["OutdoorAir"]).AppendLine();
                    }
                    #endregion

                    //Misc Input Changes
                    miscInput.Replace("*%ZoneName%*", spaces[k - 1].Replace("*", zoneFloorLevels[j]));

                    // The zone's misc objects are parsed and merged right away. The builder is
                    // then emptied so the next zone starts without them.
                    var idfObjectTempMisc = idf.CreateObjects(miscInput.ToString());
                    Utilities.CombineIDF(idfObjectList, idfObjectTempMisc);
                    miscInput.Length = 0;

                    #region Service Hot Water HVAC Input Changes
                    // Only k = 1, the core zone, gets a water use load, so each level has exactly
                    // one hot water load.
                    if (k == 1)
                    {
                        // Collects the demand branch names for the SWH_Branches template after the
                        // loop. Each entry ends with a comma, and every entry except the last
                        // level's adds a line break.
                        serviceHotWaterArrayLoadInput.Append("SWHSys1 Demand Load Branch " + (j + 1) + (j != (floorLoopCount - 1) ? "," + Environment.NewLine : ","));

                        serviceHotWaterInput.AppendLine(ENABLEMain.WaterObjects["SWH_Load"]).AppendLine()
                            .Replace("*%ZoneName%*", spaces[k - 1].Replace("*", zoneFloorLevels[j]))
                            .Replace("*%ZoneWaterUseFlowRate%*", "1.04e-005")
                            .Replace("*%DemandLoadBranch%*", "SWHSys1 Demand Load Branch " + (j + 1));

                        var idfObjectTempSWH = idf.CreateObjects(serviceHotWaterInput.ToString());
                        Utilities.CombineIDF(idfObjectList, idfObjectTempSWH);
                        serviceHotWaterInput.Length = 0;
                    }
                    #endregion
                }

                // For VAV there is one air system per level, so system-level text and the return
                // path are added once per level, after its zones.
                if (HVACType == "VAV")
                {
                    #region Compile Remainder of HVAC Data
                    // Adds the system-level template and the template for the main heating type.
                    hvacInput.Append(ENABLEMain.HVACTypes[HVACType + "_SystemLevel"]).Append(ENABLEMain.HVACTypes[HVACType + "_" + Enums.HeatingTypeCollection[HVACMainHeatingType]]).AppendLine();

                    if (Plenums && isPlenum)
                    {
                        // With the one-zone plenum, return air from the five zones goes to the
                        // level's plenum, for example "Plenum_bot". The return path runs through
                        // the return plenum and then the mixer.
                        hvacInput.Append(ENABLEMain.HVACTypes[HVACType + "_ReturnAir_Plenum"]).AppendLine()
                            .Replace("*%ZoneName%*", "Plenum_" + zoneFloorLevels[j])
                            .Replace("*%PlenumName%*", "Plenum_" + zoneFloorLevels[j])
                            .Replace("*%ReturnAirNodes%*", hvacSystemInput.ToString());

                        hvacReturnPathInput.AppendLine("AirLoopHVAC:ReturnPath,")
                            .AppendLine("    VAV-MZ:*%HVACNumber%* Return Air Path,!- Name")
                            .AppendLine("    VAV-MZ:*%HVACNumber%* Zone Equipment Outlet Node,  !- Return Air Path Outlet Node Name")
                            .AppendLine("    AirLoopHVAC:ReturnPlenum,")
                            .Append("    VAV-MZ:*%HVACNumber%* Plenum_").Append(zoneFloorLevels[j]).AppendLine(" Return Plenum,")
                            .AppendLine("    AirLoopHVAC:ZoneMixer,")
                            .Append("    VAV-MZ:*%HVACNumber%* Plenum_").Append(zoneFloorLevels[j]).AppendLine(" Return Air Mixer;");
                    }
                    else if (isFiveZonePlenum)
                    {
                        // Otherwise the return path holds only a zone mixer, and a mixer object
                        // listing this level's five return nodes is appended.
                        hvacReturnPathInput.AppendLine("AirLoopHVAC:ReturnPath,")
                            .AppendLine("    VAV-MZ:*%HVACNumber%* Return Air Path,!- Name")
                            .AppendLine("    VAV-MZ:*%HVACNumber%* Zone Equipment Outlet Node,  !- Return Air Path Outlet Node Name");

                            hvacReturnPathInput.AppendLine("    AirLoopHVAC:ZoneMixer,")
                            .Append("    VAV-MZ:*%HVACNumber%* ").Append("Return Air Mixer;");

                            hvacInput.AppendLine("AirLoopHVAC:ZoneMixer,")
                            .AppendLine("    VAV-MZ:*%HVACNumber%* Return Air Mixer,  !- Name")
                            .AppendLine("    VAV-MZ:*%HVACNumber%* Zone Equipment Outlet Node,  !- Outlet Node Name")
                            .AppendLine(hvacSystemInput.ToString());
                    }
                    #endregion
                }

                // Splices the node lists built in the zone loop into this level's HVAC text, then
                // empties each builder. The return node text is read here before clearing, after
                // it was already used above by the plenum or mixer.
                hvacInput.Replace("*%ZoneSplitterNodes%*", hvacZoneSplitterInput.ToString());
                hvacZoneSplitterInput.Length = 0;

                hvacInput.Replace("*%ReturnAirNodes%*", hvacSystemInput.ToString());
                hvacSystemInput.Length = 0;

                hvacInput.Replace("*%HVACReturnPath%*", hvacReturnPathInput.ToString());
                hvacReturnPathInput.Length = 0;

                hvacInput.Replace("*%ControllerMechanicalVentilation%*", hvacOutdoorAirMechanicalVentilationInput.ToString());
                hvacOutdoorAirMechanicalVentilationInput.Length = 0;

                // Any HVAC number tokens still unfilled, such as those in system-level or return
                // path text, take the level number j + 1.
                hvacInput.Replace("*%HVACNumber%*", (j + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));

                var idfObjectTempHvac = idf.CreateObjects(hvacInput.ToString());
                Utilities.CombineIDF(idfObjectList, idfObjectTempHvac);
                hvacInput.Length = 0;

                //Intermediate Mass
                miscInput.AppendLine(ENABLEMain.MiscObjects["IntMass_" + GeometryConfiguration + "_" + ZoneLayout]).AppendLine().Replace("*%ZoneFloorLevel%*", zoneFloorLevels[j]);

                // Internal mass for this level, from the template for the geometry and zone
                // layout.
                var idfObjectTempMiscIntMass = idf.CreateObjects(miscInput.ToString());
                Utilities.CombineIDF(idfObjectList, idfObjectTempMiscIntMass);
                miscInput.Length = 0;
            }

            // After all levels, the water heater system is added once. Its branch list is then
            // filled with the load branch names collected per level.
            serviceHotWaterInput.AppendLine(ENABLEMain.WaterObjects["SWH"]).AppendLine();
            var idfObjectTempSWHFinal = idf.CreateObjects(serviceHotWaterInput.ToString());
            Utilities.CombineIDF(idfObjectList, idfObjectTempSWHFinal);
            serviceHotWaterInput.Length = 0;

            serviceHotWaterInput.AppendLine(ENABLEMain.WaterObjects["SWH_Branches"]).AppendLine().Replace("*%SWHLoadBranches%*", serviceHotWaterArrayLoadInput.ToString());
            var idfObjectTempSWHBranch = idf.CreateObjects(serviceHotWaterInput.ToString());
            Utilities.CombineIDF(idfObjectList, idfObjectTempSWHBranch);
            serviceHotWaterInput.Length = 0;
            #region Roof and Envelope Constructions

            // Flat roofs add a separate roof block on the top modeled level. With a one-zone
            // plenum it belongs to that level's plenum; otherwise the five-zone variant whose key
            // ends in "2" is used.
            if (roofStyleFlat)
            {
                if (isPlenum)
                {
                    zoneInput.AppendLine(ENABLEMain.GeometryTypes[RoofStyle + "_Roof_" + GeometryConfiguration + "_" + PlenumLayout]).Replace("*%RoofZoneName%*", "Plenum_" + zoneFloorLevels[floorLoopCount - 1]);
                }
                else if (isFiveZonePlenum)
                {
                    zoneInput.AppendLine(ENABLEMain.GeometryTypes[RoofStyle + "_Roof_" + GeometryConfiguration + "_" + ZoneLayout + "2"]);
                }

                // Roof surfaces use the chosen roof construction and sit on level floorLoopCount -
                // 1.
                zoneInput.Replace("*%RoofConstruction%*", xRoof).Replace("*%ZoneFloorLevel%*", zoneFloorLevels[floorLoopCount - 1]);

                zoneInput.Replace("*%ZoneCeilingBoundaryObject%*", Plenums ? "Plenum" : "ZN");

                var idfObjectTempRoofFlat = idf.CreateObjects(zoneInput.ToString());
                Utilities.CombineIDF(idfObjectList, idfObjectTempRoofFlat);
                zoneInput.Length = 0;
            }
            else if (roofStyleGable)
            {

                // Gable roofs add the attic block. The attic floor uses the roof construction. The
                // attic roof uses "Attic Non-res Roof" when the roof type is
                // Roof_Attic_Floor_Non_Res and the same roof construction otherwise.
                zoneInput.AppendLine(ENABLEMain.GeometryTypes[RoofStyle + "_Roof_" + GeometryConfiguration + "_" + ZoneLayout]);

                zoneInput.Replace("*%AtticFloorConstruction%*", xRoof).Replace("*%AtticRoofConstruction%*", xRoof == "Roof_Attic_Floor_Non_Res" ? "Attic Non-res Roof" : xRoof);

                zoneInput.Replace("*%ZoneFloorLevel%*", zoneFloorLevels[floorLoopCount - 1]).Replace("*%ZoneCeilingBoundaryObject%*", Plenums ? "Plenum" : "ZN");

                var idfObjectTempRoofGable = idf.CreateObjects(zoneInput.ToString());
                Utilities.CombineIDF(idfObjectList, idfObjectTempRoofGable);
                zoneInput.Length = 0;
            }

            // Gathers construction text for the chosen roof and wall, the common set and each
            // distinct window type, then parses it all in one pass.
            fenestrationInput.AppendLine(ENABLEMain.Constructions[xRoof]).AppendLine(ENABLEMain.Constructions[xWall]).AppendLine(ENABLEMain.Constructions["Common"]);

            foreach (var winData in xWindowHashSet)
            {
                fenestrationInput.AppendLine(ENABLEMain.Constructions[winData]).AppendLine();
            }

            //Idf object can be added to current idf object to output enable idf
            var idfObjectTempFena = idf.CreateObjects(fenestrationInput.ToString());
            Utilities.CombineIDF(idfObjectList, idfObjectTempFena);
            fenestrationInput.Length = 0;
            #endregion

            //Final Steps
            Utilities.CombineIDF(idfObjectList, ENABLEMain.PerformanceCurves[hvacCurve + "_Curve"]);

            // Performance curves and building type objects are merged as stored object lists.
            // Schedules are stored as text and parsed first, and VAV adds its own schedule set.
            Utilities.CombineIDF(idfObjectList, ENABLEMain.BuildingTypes[BuildingType]);

            Utilities.CombineIDF(idfObjectList, idf.CreateObjects(ENABLEMain.Schedules[BuildingType + "_Common"]));

            if (HVACType == "VAV") Utilities.CombineIDF(idfObjectList, idf.CreateObjects(ENABLEMain.Schedules["Reference_VAV"]));

            // Writes the assembled list to IDF text through the IDF instance.
            return idf.CreateIDF(idfObjectList);
        }




        /// <summary>
        /// Function used to replace existing autosized values with stored values in a dictionary.  This is based on running 
        /// an EnergyPlus simulation first.
        /// </summary>
        /// <param name="idfObjectList"></param>
        private void ReplaceAutosizedValues(List<IDFObject> idfObjectList)
        {
            //Step 1: create idf file based on autosize design parameters and run simulation
            var idf = new IDF(BaselineInputs);
            // Generates and parses a separate model from BaselineInputs. That model is simulated
            // first so its sized values can be read back and written into the main model.
            var newIDF = idf.CreateObjects(idf.CreateNewIDF());

            //Step 3: modify the simulation control object
            var simObjectFieldData = (from output in newIDF where output.Name == "SimulationControl" from output2 in output.FieldObjectData select output2);

            foreach (var simObject in simObjectFieldData)
            {
                // Sets field 4 of each SimulationControl instance to "No". ToList shares the field
                // objects, so the change reaches newIDF.
                var simObjectNew = simObject.ToList();

                if (simObjectNew.Count > 3) simObjectNew.ElementAt(4).Value = "No";
            }

            // Name under which the run's output is read back below.
            var newIDFName = "Actual" + RunNumber + "t";

            var newIDFInput = idf.CreateEnableidf(newIDF);

            // The run uses the baseline's run number and weather file.
            Processing.ProcessingRun(BaselineInputs.RunNumber, BaselineInputs.WeatherFile, newIDFInput, false, true);

            // Outdoor air per person divided by people density, times total floor area, divided by
            // the number of HVAC systems. For example, 5 / 10 * 20000 / 4 = 2500. The result is
            // passed to the output reader.
            var outsideAirMaxMinRatio = Convert.ToDouble(OutsideAirVentilationPerPerson) / Convert.ToDouble(PeopleDensity) * TotalSquareFootage / NumberOfHVACSystems;

            //Step 5: read outputs and make modifications of the general IDF file
            var autosizeOutput = Outputs.ReadAutosizeOutput(newIDFName, outsideAirMaxMinRatio);

            //Step 6: change the autosize in the main IDF file
            ChangeAutosize(autosizeOutput, idfObjectList);
        }


        /// <summary>
        /// Function changes autosize objects based on read autosized input
        /// </summary>
        /// <param name="autosizeOutput"></param>
        /// <param name="idfObjectList"></param>
        private void ChangeAutosize(Dictionary<string, string[]> autosizeOutput, List<IDFObject> idfObjectList)
        {
            // Maps each upper-cased object type to the field indices that receive sized values, in
            // the order values are taken from an output entry.
            var autosizeObjectDictionary = new Dictionary<string, int[]>
            {
                {"SIZING:SYSTEM", new[]{2}},
                {"AIRTERMINAL:SINGLEDUCT:VAV:REHEAT", new[]{4, 11}},
                {"FAN:VARIABLEVOLUME", new[] {4}},
                {"COIL:COOLING:DX:TWOSPEED", new[] {5, 2, 3, 16, 13, 14}},
                {"COIL:HEATING:ELECTRIC", new[]{3}},
                {"COIL:HEATING:GAS", new[]{3}},
                {"CONTROLLER:OUTDOORAIR", new[]{6,5}},
                {"AIRLOOPHVAC", new[]{3}},
                {"BRANCH", new[]{1}},
                {"PUMP:CONSTANTSPEED", new[]{3,5}},
                {"WATERHEATER:MIXED", new[]{36,37}},
                {"PLANTLOOP", new[]{7,9}}
            };

            for (int i = idfObjectList.Count - 1; i >= 0; i--)
            {
                var tempObjectName = idfObjectList[i].Name.ToUpperInvariant();

                // Object types are compared upper-cased, so model casing does not matter; types
                // not in the map are skipped.
                if (!autosizeObjectDictionary.ContainsKey(tempObjectName)) continue;

                for (int j = idfObjectList[i].FieldObjectData.Count - 1; j >= 0; j--)
                {
                    // An instance is updated only when its upper-cased name is a key in
                    // autosizeOutput, so those keys must be upper-case to match.
                    var objName = idfObjectList[i].FieldObjectData[j].ElementAt(0).Value.ToUpperInvariant();

                    if (!autosizeOutput.ContainsKey(objName)) continue;

                    var autosizeOutputValue = autosizeOutput[objName];

                    // Output values are used in order, and the counter stops at the last one, so a
                    // short entry repeats its last value. For COIL:COOLING:DX:TWOSPEED with values
                    // [a, b], field 5 gets a, and fields 2, 3, 16, 13 and 14 all get b.
                    var autosizeOutputValueLength = autosizeOutputValue.Length - 1;

                    var loopCounter = 0;
                    foreach (var inputIndex in autosizeObjectDictionary[tempObjectName])
                    {
                        //Replace values
                        idfObjectList[i].FieldObjectData[j].ElementAt(inputIndex).Value = autosizeOutputValue[loopCounter];
                        if (loopCounter < autosizeOutputValueLength) loopCounter++;
                    }
                }
            }
        }
    }
}
