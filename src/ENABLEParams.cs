using System;
using System.Collections.Generic;

namespace ENABLE
{
    /// <summary>
    /// Holds the building inputs for one run and turns them into the IDF schedule objects and the
    /// placeholder map used to fill template files. Call the initializer methods only after every
    /// input property has been set, because they read those properties once and keep the results.
    /// </summary>
    internal class ENABLEParams
    {
        /// <summary>
        /// Instance of Processing class to be used to perform processing and analysis of E+ outputs.
        /// </summary>
        protected Processing Processing;

        /// <summary>
        /// A list (<see cref="IDFFieldObject"/>) of input objects (fields/params) that contain settback values for building cooling set-point schedule.
        /// </summary>
        protected List<IDFFieldObject> CoolingSetpointSchedule;

        /// <summary>
        /// A list (<see cref="IDFFieldObject"/>) of input objects (fields/params) that contain settback values for building heating set-point schedule.
        /// </summary>
        protected List<IDFFieldObject> HeatingSetpointSchedule;

        /// <summary>
        /// A list (<see cref="IDFFieldObject"/>) of input objects (fields/params) that define the infiltration schedule for the building.
        /// </summary>
        protected List<IDFFieldObject> InfiltrationQuarterOnSchedule;

        /// <summary>
        /// A list (<see cref="IDFFieldObject"/>) of input objects (fields/params) that define the HVAC operation schedule for the building.
        /// </summary>
        protected List<IDFFieldObject> HVACOperationSchedule;

        /// <summary>
        /// A list (<see cref="IDFFieldObject"/>) of input objects (fields/params) that define the minimum outside air damper schedule for the building.
        /// </summary>
        protected List<IDFFieldObject> MinOAMotorizedDamperSchedule;

        /// <summary>
        /// A dictionary used to store parameter - values pairs that need to be replaced in template IDF, GBXML and input file while creating parametric runs.
        /// </summary>
        protected Dictionary<string, string> ParamReplaceDict;

        /// <summary>
        /// The baseline inputs of a run. This porperty is used while creating parametric runs. In the beginning of creating a parametric run, this property is populated with the current run
        /// inputs. Then the inputs are changed accoriding to the desired parameters.
        /// </summary>
        protected ENABLEInputs BaselineInputs
        {
            get
            {
                return this._baselineInputs;
            }
            set
            {
                this._baselineInputs = value;
            }
        }

        /// <summary>
        /// A dictionary containing the inputs that need to be modified in the baseline inputs to create a parametric run.
        /// </summary>
        protected Dictionary<string, string> ParametricChanges
        {
            get
            {
                return this._parametricChanges;
            }
            set
            {
                this._parametricChanges = value;
            }
        }

        /// <summary>
        /// Area of each floor in building in m<sup>2</sup>.
        /// </summary>
        protected double SquareFootagePerFloor
        {
            get
            {
                if (this.GeometryConfiguration == "Rectangle")
                {
                    return this.BuildingLength1 * this.BuildingWidth1;
                }
                else
                {
                    return this.BuildingLength1 * this.BuildingWidth1;
                }
            }
        }

        /// <summary>
        /// Total area of building in m<sup>2</sup>.
        /// </summary>
        protected double TotalSquareFootage
        {
            // Floor area times floor count, so every floor has the same footprint. For example, a
            // 50 m by 30 m footprint on 3 floors gives 1500 × 3 = 4500 m².
            get
            {
                return this.SquareFootagePerFloor * this.NumberOfFloors;
            }
        }

        /// <summary>
        /// Number of HVAC systems.
        /// </summary>
        protected double NumberOfHVACSystems
        {
            // Floor count maps to the system count as follows: 2 floors give 2 systems, 3 or more
            // give 3, and anything below 2 (including 0 or a negative count) gives 1.
            get
            {
                if (this.NumberOfFloors <= 2)
                {
                    if (this.NumberOfFloors == 2)
                    {
                        return 2;
                    }
                    return 1;
                }
                return 3;
            }
        }

        /// <summary>
        /// This is the run number of this run. This numer is used to identify the run within the project and is used as suffix of the sql file
        /// created after run completion.
        /// </summary>
        protected int RunNumber { get; set; }

        /// <summary>
        /// Stores the Climate Zone of the building.
        /// </summary>
        protected string ClimateZone { get; set; }

        /// <summary>
        /// State where the building will be constructed.
        /// </summary>
        protected string State { get; set; }

        /// <summary>
        /// City where the building will be constructed.
        /// </summary>
        protected string City { get; set; }

        /// <summary>
        /// Type of building. Different values are LargeOffice, MediumOffice, SmallOffice, Retail, StripMall, PrimarySchool, SecondarySchool, SmallHotel.
        /// For our initial EnergyPlus simulations, we want to stay mainly within building types for which an ASHRAE reference approval building
        /// exists, i.e., LargeOffice, MediumOffice, SmallOffice, RetailStore, StripMall, PrimarySchool, SecondarySchool, SmallHotel.
        /// </summary>
        protected string BuildingType { get; set; }

        /// <summary>
        /// Age of the building. This defines the parameters used for constructing the building.
        /// Constructions from ASHRAE-approved building codes for 1980, 2004, 2007, 2010, and 2013).
        /// If possible, want also the opportunity to create our own building vintages out of the same ASHRAE reference buildings.
        /// Practically this is achieved by using different material values for wall, roof and windows in the building.
        /// </summary>
        protected string BuildingAge { get; set; }

        /// <summary>
        /// Number of floors in the building (We assume that all the floors in the building is of the same size).
        /// Note: The ASHRAE reference middle office building has three floors, but the previous buildings
        /// also had a basement floor for the small office and middle office building, while it only had two floors above ground
        /// for the small and middle school.
        /// NumberOfFloors does NOT map directly to E+ Zone Multiplier field!!!
        /// </summary>
        protected int NumberOfFloors { get; set; }

        /// <summary>
        /// Angle in degrees used to rotate the building from its default orientation (default orientation is the LONG
        /// edges of the building oriented east and west). This angle is specified in degrees counter-clockwise of the default
        /// orientation. Original ASHRAE buildings have orientation of 0 degrees.
        /// </summary>
        protected string Orientation { get; set; }

        /// <summary>
        /// Type of roof used in building. Different types of roofs are built-up, metal, wood shingles, slate tiles, and random synthetic roofs.
        /// The roof type must be one of these generic types because all materials (albedo and isulation properties) are the same in the IDF for
        /// the different buildings.
        /// </summary>
        protected string RoofType { get; set; }

        /// <summary>
        /// Type of wall used in building.
        /// </summary>
        protected string WallType { get; set; }

        /// <summary>
        /// Enum for Geometric configuration of the building. It can be rectangle or L or U shaped. Currently only rectangle is supported
        /// Different types of geometry configuration (base shape) for the building: rectangle, or partial L/U shape or “+” shape, etc.
        /// Default building (BECENABLE.idf) has one zone per floor, and zone geometry for top, middle and bottom floors are different (in terms of height and bounding surfaces).
        /// Currently the EnergyPlus workflow does not support using multiple zones per floor (with different zone names) for any building vintages except LargeOffice, MediumOffice, and SmallOffice.
        /// </summary>
        protected string GeometryConfiguration { get; set; }

        /// <summary>
        /// Different types of Zone layout for the buildings. Currently not supported.
        /// </summary>
        protected string ZoneLayout { get; set; }

        /// <summary>
        /// Enum for Different ways for creating plenums.
        /// None - No plenums in any floor.
        /// Floors - Plenum on each floor.
        /// Half - plenums on every other floor.
        /// Basement - plenum on first floor (assuming no basement).
        /// Roof - plenum at top floor.
        /// Not Implemented
        /// </summary>
        protected string PlenumLayout { get; set; }

        /// <summary>
        /// Density of people in the occupied spaces of the building. All ASHRAE buildings have a default value for occupancy density.
        /// 0.1 fraction is about 9.3 square feet (or 0.87 m<sup>2</sup>) per person.
        /// </summary>
        protected string PeopleDensity { get; set; }

        /// <summary>
        /// Intensity of electric plugs in the zones in the buildings. All ASHRAE buildings have a default value for electric plugs intensity.
        /// Measured in watt/m<sup>2</sup>.
        /// </summary>
        protected string ElectricalPlugIntensity { get; set; }

        /// <summary>
        /// Intensity of lights fixtures in the zones in the buildings. All ASHRAE buildings have a default value for lights fixture intensity.
        /// Measured in watt/m<sup>2</sup>.
        /// </summary>
        protected string LightIntensity { get; set; }

        /// <summary>
        /// Intensity of exterior lighting (in the car parks) for the outdoor areas in buildings. All ASHRAE buildings have a default value for exterior lighting intensity.
        /// Measured in watt/<sup>2</sup>.
        /// </summary>
        protected string ExteriorLightingIntensity { get; set; }

        /// <summary>
        /// South window to wall ratio. The base value is the value from the ASHRAE reference buildings. This is defined
        /// as the area of the window divided by the area of the wall. So, South WWR Value = South window area /Gross
        /// wall area.
        /// </summary>
        protected double SouthWWR { get; set; }

        /// <summary>
        /// East window to wall ratio. The base value is the value from the ASHRAE reference buildings. This is defined
        /// as the area of the window divided by the area of the wall. So, East WWR Value = East window area /Gross
        /// wall area.
        /// </summary>
        protected double EastWWR { get; set; }

        /// <summary>
        /// North window to wall ratio. The base value is the value from the ASHRAE reference buildings. This is defined
        /// as the area of the window divided by the area of the wall. So, North WWR Value = North window area /Gross
        /// wall area.
        /// </summary>
        protected double NorthWWR { get; set; }

        /// <summary>
        /// West window to wall ratio. The base value is the value from the ASHRAE reference buildings. This is defined
        /// as the area of the window divided by the area of the wall. So, West WWR Value = West window area /Gross
        /// wall area.
        /// </summary>
        protected double WestWWR { get; set; }

        /// <summary>
        /// Static Pressure Rise across the fan in Pa.
        /// </summary>
        protected string FanStaticPressure { get; set; }

        /// <summary>
        /// Fan total efficiency (not impeller efficiency). 0.56 in broad ASHRAE reference buildings. 0.69 also occurs in MediumOffice.
        /// </summary>
        protected string TotalFanEfficiency { get; set; }

        /// <summary>
        /// COP of the DX cooling coils. Applicable for all non DOAS cases globally.
        /// </summary>
        protected string CoolingCOP { get; set; }

        /// <summary>
        /// Heating coil efficiency of both the reheat coils and main heating coils. We have fairly limited information at the moment.
        /// </summary>
        protected string HeatingEfficiency { get; set; }

        /// <summary>
        /// This value is a multiplier that comes into effect only if DCV is set to TRUE. For any value of Outside air per person other than 7.09E-3 i.e. 15 cfm/person
        /// (ASSUMPTION!!!), the loads will have to be scaled and re-calculated appropriately based on the ASHRAE guideline number and OA flow rate. This
        /// will be the job for an external script.
        /// </summary>
        protected string OutsideAirVentilationPerPerson { get; set; }

        /// <summary>
        /// This vaue is calculated as the multiplier for the flow value based on the area of the zone. This value is typically set at 7.09E-04 cfm per square feet
        /// for all the buildings.
        /// </summary>
        protected string OutsideAirVentilationPerArea { get; set; }

        /// <summary>
        /// This value defines the infiltration rate in the buildings for HVAC off and 25% of the time. For any value of Infiltration rate other than 0.0003048 m<sup>3</sup>/s.m<sup>2</sup>
        /// (or 0.06 ft<sup>3</sup>/min.ft<sup>2</sup>), the script sets the windows to 1.0 ACH i.e. 1.41611E-3 m<sup>3</sup>/s
        /// (or 3 cfm/ft<sup>2</sup>) and the remaining infiltration rate to the defined value for three quarters of the time.
        /// </summary>
        protected string AnnualAverageInfiltrationRate { get; set; }

        /// <summary>
        /// Floor-to-floor height in meters.
        /// </summary>
        protected double FloorToFloorHeight { get; set; }

        /// <summary>
        /// This defines the number of zones to be simulated together in the E+ idf file. This number is typically 1 in most cases. However, certain buildings which are deep (large office, middle office)
        /// have zone multipliers greater than 1 for the core building blocks of the E+ IDF. Therefore to effectively simulate the lighting and plug loads in these core block, we need to set this
        /// number to 5 or 9 should we invest more in computational power.
        /// </summary>
        protected double ZoneMultiplier { get; set; }

        /// <summary>
        /// Building length in meters. For rotated cases, this length is the building length before rotating the building to the new orientation. Building length is always defined along
        /// the length axis in 2-D CAD, and rotation axis is measured with reference of X-axis of the CAD drawing.
        /// </summary>
        protected double BuildingLength1 { get; set; }

        /// <summary>
        /// Building width in meters.
        /// </summary>
        protected double BuildingWidth1 { get; set; }

        /// <summary>
        /// This condition is either TRUE or FALSE. During unoccupied hours in a building (total weeklyhours), a set back temperature is defined (CoolingSetback and HeatingSetback
        /// Both values are defined in degree Celcius and are converted to Kevins before providing them to the query interface or the idf file). For SetbackTemp = TRUE, the building is allowed to
        /// float in temperature between the Heating setpoint and the cooling setpoint parameters (HeatingSetp and CoolingSetp) respectively. SetbackTemp = FALSE indicates
        /// that the building will be pressed to the CoolingSetp and HeatingSetp parameters during all of the simulation hours.
        /// </summary>
        protected Boolean Setback { get; set; }

        /// <summary>
        /// This can be set to TRUE or FALSE. This condition defines the presence of night cycle operation in the building. It is only true for certain vintages and not set at a
        /// value greater than CoolingSetp - 3 C (or 5.4 F). The available fan run times in the sheet are 0, 5, 10, 15, 30, 45, 60 minutes, and and On. On value signifies
        /// scheduled day-time schedule control for night cycle.
        /// </summary>
        protected Boolean NightCycle { get; set; }

        /// <summary>
        /// This value is either TRUE or FALSE, and signifies the presence of night time ventilation in the buildings. A typical night time ventilation condition is where
        /// the cooling temperature is elevated to 26 degrees C, the setback feature is turned to ON and the infiltration value is increased to a lot higher than 1.41611E-3
        /// m<sup>3</sup>/s (or 3 cfm/ft<sup>2</sup>).
        /// </summary>
        protected Boolean NightVent { get; set; }

        /// <summary>
        /// This value is either TRUE or FALSE, and signifies the presence of demand controlled ventilation in the buildings. It is set to TRUE only when the
        /// OA flow rate is 9 cfm/person and 0.0003048 m<sup>3</sup>/m<sup>2</sup> (or 0.06 cfm/ft<sup>2</sup>).
        /// </summary>
        protected Boolean DCV { get; set; }

        /// <summary>
        /// Availability schedule corresponding to Night Cycle for the HVAC fans present in the building.
        /// </summary>
        protected string NightCycleControl { get; set; }

        /// <summary>
        /// Indoor cooling setback temperature in building during unoccupied hours in C. This only applies to buildings where Setback is TRUE.
        /// This setback temperature comes into effect on weekdayS from 7pm/8pm/9pm/10pm to 8am and weekends. The studies (with eQuest, ESO run earlier)
        /// indicate that this setback temperature has a max value only upto 29 degrees C.
        /// </summary>
        protected string CoolingSetback { get; set; }

        /// <summary>
        /// Indoor Cooling SET POINT for the buildings (during occupied hours in the building) in C. Computational fluid dynamics analysis done by us turn this setpoint
        /// to ~26 C (~23 C + 3 C), hence ~26 C is the maximum value that can be passed to this parameter. Also, this number will
        /// aid us making the HVAC system more efficient.
        /// </summary>
        protected string CoolingSetpoint { get; set; }

        /// <summary>
        /// Indoor cooling setback temperature in building during unoccupied hours in F. This only applies to buildings where Setback is TRUE.
        /// This setback temperature comes into effect on weekdayS from 7pm/8pm/9pm/10pm to 8am and weekends. The studies (with eQuest, ESO run earlier)
        /// indicate that this setback temperature has a max value only upto 29 degrees C.
        /// </summary>
        protected string HeatingSetback { get; set; }

        /// <summary>
        /// Indoor Heating SET POINT for the buildings (during occupied hours in the building) in F. The recommended range of value is from 18 C to ~21 C.
        /// This number will aid us making the HVAC system more efficient.
        /// </summary>
        protected string HeatingSetpoint { get; set; }

        /// <summary>
        /// Start time for the occupancy in the building defined by the HH:MM
        /// </summary>
        protected string WeekdayStartTime { get; set; }

        /// <summary>
        /// End time for the occupancy in the building defined by the HH:MM
        /// </summary>
        protected string WeekdayEndTime { get; set; }

        /// <summary>
        /// Occupancy schedule for the building representing behavior of occupants during the weekend. Typically this value is set for periods of intermittent, very low, and zero occupancy, but this can be easily modified.
        /// </summary>
        protected string WeekendOccupancy { get; set; }

        /// <summary>
        /// This condition is either TRUE or FALSE. In the buildings where this is set to true, the weekend has a seperate occupancy period define by WeekendStartTime and WeekendEndTime.
        /// </summary>
        protected Boolean Weekend { get; set; }

        /// <summary>
        /// Start time for the occupancy in the building defined by the HH:MM
        /// </summary>
        protected string WeekendStartTime { get; set; }

        /// <summary>
        /// End time for the occupancy in the building defined by the HH:MM
        /// </summary>
        protected string WeekendEndTime { get; set; }

        /// <summary>
        /// Categorization of buildings into groupings according to their HVAC types. New contructs can be created with this essential combination.
        /// (package versus split, single vs dual duct, constant volume vs varying volume, dedicated outdoor air systems, variable refigerant flow, etc.)
        /// </summary>
        protected string HVACType { get; set; }

        /// <summary>
        /// Type of main heating coil: Electric or natural gas.
        /// </summary>
        protected Enums.HeatingType HVACMainHeatingType { get; set; }

        /// <summary>
        /// Type of reheat coil. Also can be electric or natural gas.
        /// </summary>
        protected Enums.HeatingType HVACReheatType { get; set; }

        /// <summary>
        /// This value signifies whether or not a reheat coil is present in the HVAC system. This condition leads is a downgrade to OutdoorAirUnit system as
        /// AirTerminal:SingleDuct:VAV:Reheat objects cannot co-exist with AdaptiveTemperature controls (ASHRAE 55-2010 models).
        /// </summary>
        protected Boolean HVACReheat { get; set; }

        /// <summary>
        /// The window type in the southern wall of the building. This can be a single pane uncoated glass window, single pane tinted or reflective windows, double pane uncoated glass,
        /// double pane gray/bronze tint windows, double pane low-e coated glass etc. Refers to windows in different ASHRAE climate zones. Not used at present.
        /// </summary>
        protected string SouthWinType { get; set; }

        /// <summary>
        /// The window type in the western wall of the building. This can be a single pane uncoated glass window, single pane tinted or reflective windows, double pane uncoated glass,
        /// double pane gray/bronze tint windows, double pane low-e coated glass etc. Refers to windows in different ASHRAE climate zones. Not used at present.
        /// </summary>
        protected string WestWinType { get; set; }

        /// <summary>
        /// The window type in the northern wall of the building. This can be a single pane uncoated glass window, single pane tinted or reflective windows, double pane uncoated glass,
        /// double pane gray/bronze tint windows, double pane low-e coated glass etc. Refers to windows in different ASHRAE climate zones. Not used at present.
        /// </summary>
        protected string NorthWinType { get; set; }

        /// <summary>
        /// The window type in the eastern wall of the building. This can be a single pane uncoated glass window, single pane tinted or reflective windows, double pane uncoated glass,
        /// double pane gray/bronze tint windows, double pane low-e coated glass etc. Refers to windows in different ASHRAE climate zones. Not used at present.
        /// </summary>
        protected string EastWinType { get; set; }

        /// <summary>
        /// Different styles of roofs in the buildings such as Flat roof, hipped roof, or gable roof. Only used in furniture store model at this time.
        /// </summary>
        protected string RoofStyle { get; set; }

        /// <summary>
        /// Does the building have plenums? Values of this field depend on new or old buildings.
        /// </summary>
        protected bool Plenums { get; set; }

        /// <summary>
        /// Does the building have autosize? Default is False.
        /// </summary>
        protected bool AutosizeValues { get; set; }

        /// <summary>
        /// Nomenclature of the different HVAC zone levels. Top, middle and botoom are typical levels.
        /// </summary>
        protected readonly string[] FloorLevels = { "bot", "mid", "top" };

        #region Private Variables
        /// <summary>
        /// Backing field for BaselineInputs property.
        /// </summary>
        private ENABLEInputs _baselineInputs = new ENABLEInputs();

        /// <summary>
        /// Backing filed for ParametricChanges property.
        /// </summary>
        private Dictionary<string, string> _parametricChanges = new Dictionary<string, string>();
        #endregion

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        protected ENABLEParams()
        {
        }

        /// <summary>
        /// Initializes all the schedule lists and calls the function (<see cref="ScheduleHelper"/>) which create
        /// input objects for the schedules that are present in the IDF file already.
        /// These schedules are also initialized in the base IDF file. The schedules
        /// initialized here can be used to populate these schedules.
        /// </summary>
        protected void InitalizeSchedules()
        {
            //Default capacity of a schedule list is 13, considering that each weekday and weekend can have 6 settings.
            //3 are inherent like schedule name, schedule type limit name, and until date; the other 3 are "for" period.
            if (this.CoolingSetpointSchedule == null)
            {
                // Thirteen entries are exactly what a schedule needs when there is no separate
                // weekend: name, type limits, the "Through" field, the weekday "For" field with
                // three Until/value pairs, and the AllOtherDays "For" field with one pair. With a
                // weekend the list grows past this capacity, to 19 or 22 entries.
                this.CoolingSetpointSchedule = new List<IDFFieldObject>(13);
            }
            if (this.HeatingSetpointSchedule == null)
            {
                this.HeatingSetpointSchedule = new List<IDFFieldObject>(13);
            }
            if (this.InfiltrationQuarterOnSchedule == null)
            {
                this.InfiltrationQuarterOnSchedule = new List<IDFFieldObject>(13);
            }
            if (this.HVACOperationSchedule == null)
            {
                this.HVACOperationSchedule = new List<IDFFieldObject>(13);
            }
            if (this.MinOAMotorizedDamperSchedule == null)
            {
                this.MinOAMotorizedDamperSchedule = new List<IDFFieldObject>(13);
            }

            // ScheduleHelper appends to the lists and does not clear them, so a second call on the
            // same instance adds a second full set of fields after the first. When Setback is
            // false the unoccupied value equals the setpoint, so the temperature stays flat all
            // day. The cooling schedule keeps its winter design day separate and puts the summer
            // design day on the weekday rule.
            this.ScheduleHelper(this.CoolingSetpointSchedule, "CLGSETP_SCH", "Temperature", this.CoolingSetpoint, this.Setback ? this.CoolingSetback : this.CoolingSetpoint, true, false);
            // The heating schedule keeps both design days separate, so neither one is listed on
            // the weekday rule.
            this.ScheduleHelper(this.HeatingSetpointSchedule, "HTGSETP_SCH", "Temperature", this.HeatingSetpoint, this.Setback ? this.HeatingSetback : this.HeatingSetpoint, true, true);
            // The values here are reversed relative to the others: the occupied periods get 0.25
            // and the unoccupied periods get 1.0.
            this.ScheduleHelper(this.InfiltrationQuarterOnSchedule, "INFIL_QUARTER_ON_SCH", "Fraction", "0.25", "1.0", false, false);
            // For the HVAC on/off and damper schedules, occupied hours map to 1.0 and all other
            // hours to 0.0.
            this.ScheduleHelper(this.HVACOperationSchedule, "HVACOperationSchd", "On/Off", "1.0", "0.0", false, false);
            this.ScheduleHelper(this.MinOAMotorizedDamperSchedule, "MinOA_MotorizedDamper_Sched", "Fraction", "1.0", "0.0", false, false);
        }

        /// <summary>
        /// A helper function which populates the schedules with settings for weekday, weekend, summer, winter, and all-other-days.
        /// The IDF field objects are added to the given schedule list.
        /// </summary>
        /// <param name="scheduleList">List of IDF field objects that will be created by this function.</param>
        /// <param name="schName">Name of the schedule.</param>
        /// <param name="schType">Schedule type, like temperature, etc.</param>
        /// <param name="occupiedValue">Occupied value inside the schedule.</param>
        /// <param name="unoccupiedValue">Unoccupied value.</param>
        /// <param name="winterDDseparate">Winter design days are separate.</param>
        /// <param name="summerDDseparate">Summer design days are separate.</param>
        private void ScheduleHelper(List<IDFFieldObject> scheduleList, string schName, string schType, string occupiedValue, string unoccupiedValue, bool winterDDseparate, bool summerDDseparate)
        {
            // Builds a Schedule:Compact-style field sequence in which each "For:" field is
            // followed by Until/value pairs, and the field labels are numbered in the order they
            // are added. Fields must stay in this order: the day types named in a "For:" field
            // only cover the pairs that follow it, up to the next "For:".
            scheduleList.Add(new IDFFieldObject { Value = schName, Name = "!- Name" });
            scheduleList.Add(new IDFFieldObject { Value = schType, Name = "!- Schedule Type Limits Name" });

            scheduleList.Add(new IDFFieldObject { Value = "Through: 12/31", Name = "!- Field 1" });

            // When summerDDseparate is false, the summer design day shares the weekday profile.
            // The winter design day is also added here only when there is no weekend rule and it
            // is not meant to be separate.
            scheduleList.Add(new IDFFieldObject { Value = "For: Weekdays" + ((!summerDDseparate) ? " SummerDesignDay" : "") + ((!this.Weekend && !winterDDseparate) ? " WinterDesignDay" : ""), Name = "!- Field 2" });

            // The first pair covers midnight up to the start time at the unoccupied value.
            // WeekdayStartTime is inserted verbatim and must already be in HH:MM form.
            scheduleList.Add(new IDFFieldObject { Value = "Until: " + this.WeekdayStartTime, Name = "!- Field 3" });
            scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 4" });

            // The second pair covers the occupied hours, so WeekdayEndTime must be later than
            // WeekdayStartTime for the day to read in order.
            scheduleList.Add(new IDFFieldObject { Value = "Until: " + this.WeekdayEndTime, Name = "!- Field 5" });
            scheduleList.Add(new IDFFieldObject { Value = occupiedValue, Name = "!- Field 6" });

            // The last pair closes the day at 24:00 back at the unoccupied value.
            scheduleList.Add(new IDFFieldObject { Value = "Until: 24:00", Name = "!- Field 7" });
            scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 8" });

            if (this.Weekend)
            {
                // WeekendOccupancy is inserted verbatim as the day-type list of this "For:" field.
                // The winter design day joins the weekend profile unless it is meant to be
                // separate.
                scheduleList.Add(new IDFFieldObject { Value = "For: " + this.WeekendOccupancy + ((!winterDDseparate) ? " WinterDesignDay" : ""), Name = "!- Field 9" });

                scheduleList.Add(new IDFFieldObject { Value = "Until: " + this.WeekendStartTime, Name = "!- Field 10" });
                scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 11" });

                scheduleList.Add(new IDFFieldObject { Value = "Until: " + this.WeekendEndTime, Name = "!- Field 12" });
                scheduleList.Add(new IDFFieldObject { Value = occupiedValue, Name = "!- Field 13" });

                scheduleList.Add(new IDFFieldObject { Value = "Until: 24:00", Name = "!- Field 14" });
                scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 15" });

                if (winterDDseparate)
                {
                    // A separate winter design day is held at the occupied value for the whole
                    // day.
                    scheduleList.Add(new IDFFieldObject { Value = "For: WinterDesignDay", Name = "!- Field 16" });

                    scheduleList.Add(new IDFFieldObject { Value = "Until: 24:00", Name = "!- Field 17" });
                    scheduleList.Add(new IDFFieldObject { Value = occupiedValue, Name = "!- Field 18" });

                    // AllOtherDays is always the last rule, so any day type not named above falls
                    // to the unoccupied value for the whole day.
                    scheduleList.Add(new IDFFieldObject { Value = "For: AllOtherDays", Name = "!- Field 19" });

                    scheduleList.Add(new IDFFieldObject { Value = "Until: 24:00", Name = "!- Field 20" });
                    scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 21" });
                }
                else
                {
                    scheduleList.Add(new IDFFieldObject { Value = "For: AllOtherDays", Name = "!- Field 16" });

                    scheduleList.Add(new IDFFieldObject { Value = "Until: 24:00", Name = "!- Field 17" });
                    scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 18" });
                }
            }
            else
            {
                // Without a weekend rule, weekends and any separate winter design day are caught
                // here and run at the unoccupied value for the whole day.
                scheduleList.Add(new IDFFieldObject { Value = "For: AllOtherDays", Name = "!- Field 9" });

                scheduleList.Add(new IDFFieldObject { Value = "Until: 24:00", Name = "!- Field 10" });
                scheduleList.Add(new IDFFieldObject { Value = unoccupiedValue, Name = "!- Field 11" });
            }
        }

        /// <summary>
        /// This function initizes the dictionary used for storing the parameter value for the idf file (template IDF, GBXML
        /// and input file).
        /// </summary>
        protected void InitalizeParamReplaceDictionary()
        {
            // The dictionary is created only if it is missing, and every key below is added with
            // Add. Calling this method a second time without clearing the dictionary makes the
            // first Add throw ArgumentException on the duplicate key.
            if (this.ParamReplaceDict == null)
            {
                this.ParamReplaceDict = new Dictionary<string, string>(65);
            }

            //Defined since levels in middle office are different from all other buildings.
            double MiddleOfficeCoreOffset = 4.572;  // 15 feet.
            // Small_Office uses a 5 m core offset; every other building type uses 4.572 m.
            if (this.BuildingType == "Small_Office")
            {
                MiddleOfficeCoreOffset = 5;
            }

            // FloorToFloorHeight is shadowed from here on. The local copy is the floor-to-floor
            // height minus the 1.2192 m plenum, and each use of this.FloorToFloorHeight in this
            // method refers to the full value. For example, 4.0 m gives 2.7808 m for the zone,
            // 2.7788 m for the plenum clearance and 3.998 m for the above-ground height.
            double PlenumClearance = this.FloorToFloorHeight - 1.2192 - 0.002;
            double FloorToFloorHeight = this.FloorToFloorHeight - 1.2192;
            double AboveGroundFloorToFloorHeight = this.FloorToFloorHeight - 0.002;
            double TopFloorToFloorHeight = this.FloorToFloorHeight;
            // Named as floor areas, these are actually wall areas, one per face below the plenum:
            // the length or width times the reduced height. For example, 50 m × 2.7808 m gives
            // 139.04 m².
            double BuildingPerimeterFloorArea = this.BuildingLength1 * FloorToFloorHeight;
            double BuildingWidthPerimeterFloorArea = this.BuildingWidth1 * FloorToFloorHeight;
            // The 1.83 m opening of the south door is left out of the wall used for the big south
            // windows. For example, (50 − 1.83) × 2.7808 × 0.3 gives about 40.186 m², and 40.186 /
            // 1.524 gives a width of about 26.37 m.
            double BuildingLengthWinHeight = (this.BuildingLength1 - 1.83) * FloorToFloorHeight * this.SouthWWR;
            double BuildingLengthWinArea = BuildingPerimeterFloorArea * this.SouthWWR;
            double SouthSmallWinHeight = 1.308;
            double SouthBigWinHeight = 1.524;
            // Small windows start at a fixed 1.308 m height and take their width from area /
            // height. For example, 139.04 × 0.3 = 41.712 m², and 41.712 / 1.308 gives a width of
            // about 31.89 m.
            double SouthSmallWinWidth = BuildingLengthWinArea / SouthSmallWinHeight;
            double SouthBigWinWidth = BuildingLengthWinHeight / SouthBigWinHeight;
            double BuildingEastWinArea = BuildingWidthPerimeterFloorArea * this.EastWWR;
            double EastSmallWinHeight = 1.308;
            double EastBigWinHeight = 1.524;
            double EastSmallWinWidth = BuildingEastWinArea / EastSmallWinHeight;
            double EastBigWinWidth = BuildingEastWinArea / EastBigWinHeight;
            double BuildingNorthWinArea = BuildingPerimeterFloorArea * this.NorthWWR;
            double NorthSmallWinHeight = 1.308;
            double NorthBigWinHeight = 1.524;
            double NorthSmallWinWidth = BuildingNorthWinArea / NorthSmallWinHeight;
            double NorthBigWinWidth = BuildingNorthWinArea / NorthBigWinHeight;
            double BuildingWestWinArea = BuildingWidthPerimeterFloorArea * this.WestWWR;
            double WestSmallWinHeight = 1.308;
            double WestBigWinHeight = 1.524;
            double WestSmallWinWidth = BuildingWestWinArea / WestSmallWinHeight;
            double WestBigWinWidth = BuildingWestWinArea / WestBigWinHeight;
            // The south door is centred on the length and spans 0.915 m to each side of the
            // midpoint, 1.83 m in all. For example, a 50 m length gives edges at 24.085 m and
            // 25.915 m.
            double SouthDoorWidthLeft = this.BuildingLength1 * 0.5 - 0.915;
            double SouthDoorWidthRight = this.BuildingLength1 * 0.5 + 0.915;

            // If the derived width comes out narrower than the preset height, both dimensions are
            // set to half the window area. If the width would exceed the wall, it is cut to the
            // wall length minus 0.002 m and the height is recomputed from the area, capped at the
            // plenum clearance. With a WWR of zero the width is 0 and the first branch gives a 0 ×
            // 0 window.
            if (SouthSmallWinWidth < SouthSmallWinHeight)
            {
                SouthSmallWinHeight = BuildingLengthWinArea / 2.0;
                SouthSmallWinWidth = BuildingLengthWinArea / 2.0;
            }
            else if (SouthSmallWinWidth > this.BuildingLength1)
            {
                SouthSmallWinWidth = this.BuildingLength1 - 0.002;
                SouthSmallWinHeight = BuildingLengthWinArea / SouthSmallWinWidth < PlenumClearance ? BuildingLengthWinArea / SouthSmallWinWidth : PlenumClearance;
            }

            // The east and west faces use the same clamping rule as the south face, but against
            // the building width.
            if (EastSmallWinWidth < EastSmallWinHeight)
            {
                EastSmallWinHeight = BuildingEastWinArea / 2.0;
                EastSmallWinWidth = BuildingEastWinArea / 2.0;
            }
            else if (EastSmallWinWidth > this.BuildingWidth1)
            {
                EastSmallWinWidth = this.BuildingWidth1 - 0.002;
                EastSmallWinHeight = BuildingEastWinArea / EastSmallWinWidth < PlenumClearance ? BuildingEastWinArea / EastSmallWinWidth : PlenumClearance;
            }

            if (NorthSmallWinWidth < NorthSmallWinHeight)
            {
                NorthSmallWinHeight = BuildingNorthWinArea / 2.0;
                NorthSmallWinWidth = BuildingNorthWinArea / 2.0;
            }
            else if (NorthSmallWinWidth > this.BuildingLength1)
            {
                NorthSmallWinWidth = this.BuildingLength1 - 0.002;
                NorthSmallWinHeight = BuildingNorthWinArea / NorthSmallWinWidth < PlenumClearance ? BuildingNorthWinArea / NorthSmallWinWidth : PlenumClearance;
            }

            if (WestSmallWinWidth < WestSmallWinHeight)
            {
                WestSmallWinHeight = BuildingWestWinArea / 2.0;
                WestSmallWinWidth = BuildingWestWinArea / 2.0;
            }
            else if (WestSmallWinWidth > this.BuildingWidth1)
            {
                WestSmallWinWidth = this.BuildingWidth1 - 0.002;
                WestSmallWinHeight = BuildingWestWinArea / WestSmallWinWidth < PlenumClearance ? BuildingWestWinArea / WestSmallWinWidth : PlenumClearance;
            }

            // These offsets centre each small window on its wall. For example, (50 − 31.89) × 0.5
            // gives about 9.055 m on each side.
            double SouthWin2HorizOffset = (this.BuildingLength1 - SouthSmallWinWidth) * 0.5;
            double EastWin2HorizOffset = (this.BuildingWidth1 - EastSmallWinWidth) * 0.5;
            double NorthWin2HorizOffset = (this.BuildingLength1 - NorthSmallWinWidth) * 0.5;
            double WestWin2HorizOffset = (this.BuildingWidth1 - WestSmallWinWidth) * 0.5;
            // These offsets centre each window vertically within the reduced floor height. They
            // use the small-window heights, and every floor's window upper and lower heights below
            // are built from them.
            double SouthWinHeightOffset = (FloorToFloorHeight - SouthSmallWinHeight) * 0.5;
            double EastWinHeightOffset = (FloorToFloorHeight - EastSmallWinHeight) * 0.5;
            double NorthWinHeightOffset = (FloorToFloorHeight - NorthSmallWinHeight) * 0.5;
            double WestWinHeightOffset = (FloorToFloorHeight - WestSmallWinHeight) * 0.5;

            // Big windows use the same clamping rule, but the height is capped at the above-ground
            // floor-to-floor height instead of the plenum clearance.
            if (SouthBigWinWidth < SouthBigWinHeight)
            {
                SouthBigWinHeight = BuildingLengthWinHeight / 2.0;
                SouthBigWinWidth = BuildingLengthWinHeight / 2.0;
            }
            else if (SouthBigWinWidth > this.BuildingLength1)
            {
                SouthBigWinWidth = this.BuildingLength1 - 0.002;
                SouthBigWinHeight = BuildingLengthWinHeight / SouthBigWinWidth < AboveGroundFloorToFloorHeight ? BuildingLengthWinHeight / SouthBigWinWidth : AboveGroundFloorToFloorHeight;
            }

            if (EastBigWinWidth < EastBigWinHeight)
            {
                EastBigWinHeight = BuildingEastWinArea / 2.0;
                EastBigWinWidth = BuildingEastWinArea / 2.0;
            }
            else if (EastBigWinWidth > this.BuildingWidth1)
            {
                EastBigWinWidth = this.BuildingWidth1 - 0.002;
                EastBigWinHeight = BuildingEastWinArea / EastBigWinWidth < AboveGroundFloorToFloorHeight ? BuildingEastWinArea / EastBigWinWidth : AboveGroundFloorToFloorHeight;
            }

            if (NorthBigWinWidth < NorthBigWinHeight)
            {
                NorthBigWinHeight = BuildingNorthWinArea / 2.0;
                NorthBigWinWidth = BuildingNorthWinArea / 2.0;
            }
            else if (NorthBigWinWidth > this.BuildingLength1)
            {
                NorthBigWinWidth = this.BuildingLength1 - 0.002;
                NorthBigWinHeight = BuildingNorthWinArea / NorthBigWinWidth < AboveGroundFloorToFloorHeight ? BuildingNorthWinArea / NorthBigWinWidth : AboveGroundFloorToFloorHeight;
            }

            if (WestBigWinWidth < WestBigWinHeight)
            {
                WestBigWinHeight = BuildingWestWinArea / 2.0;
                WestBigWinWidth = BuildingWestWinArea / 2.0;
            }
            else if (WestBigWinWidth > this.BuildingWidth1)
            {
                WestBigWinWidth = this.BuildingWidth1 - 0.002;
                WestBigWinHeight = BuildingWestWinArea / WestBigWinWidth < AboveGroundFloorToFloorHeight ? BuildingWestWinArea / WestBigWinWidth : AboveGroundFloorToFloorHeight;
            }

            // The south spacing divides the wall, less the door and the small-window width, into
            // sixths. East and west use quarters, and north uses sixths without the door.
            double SouthWin5HorizOffset = (this.BuildingLength1 - 1.83 - SouthSmallWinWidth) / 6.0;
            double EastWin5HorizOffset = (this.BuildingWidth1 - EastSmallWinWidth) * 0.25;
            double NorthWin5HorizOffset = (this.BuildingLength1 - NorthSmallWinWidth) / 6.0;
            double WestWin5HorizOffset = (this.BuildingWidth1 - WestSmallWinWidth) * 0.25;

            // Each key carries the *% %* markers and must match a placeholder in the template
            // files exactly. Values are formatted with the current culture, which Main sets to the
            // invariant culture, so decimals are written with '.'.
            this.ParamReplaceDict.Add("*%BuildingName%*", "Ref_Bldg_" + this.BuildingType + "_" + this.BuildingAge + "_v1.3_5.0_Modified");
            this.ParamReplaceDict.Add("*%Orientation%*", this.Orientation);
            this.ParamReplaceDict.Add("*%PeopleDensity%*", this.PeopleDensity);
            this.ParamReplaceDict.Add("*%LightingIntensity%*", this.LightIntensity);
            this.ParamReplaceDict.Add("*%ElectricEquipmentIntensity%*", this.ElectricalPlugIntensity);
            this.ParamReplaceDict.Add("*%FlowPerExteriorSurfaceArea%*", this.AnnualAverageInfiltrationRate);
            this.ParamReplaceDict.Add("*%ExteriorLightingIntensity%*", this.ExteriorLightingIntensity);

            this.ParamReplaceDict.Add("*%OutdoorAirFlowPerPerson%*", this.OutsideAirVentilationPerPerson);
            this.ParamReplaceDict.Add("*%OutdoorAirFlowPerZoneFloorArea%*", this.OutsideAirVentilationPerArea);

            this.ParamReplaceDict.Add("*%FanEfficiency%*", this.TotalFanEfficiency);
            this.ParamReplaceDict.Add("*%PressureRise%*", this.FanStaticPressure);
            this.ParamReplaceDict.Add("*%DemandControlVentilation%*", this.DCV ? "Yes" : "No");
            this.ParamReplaceDict.Add("*%NightVentFanEfficiency%*", this.TotalFanEfficiency);
            this.ParamReplaceDict.Add("*%NightVentPressureRise%*", String.Format("{0:0.0000}", Convert.ToDouble(this.FanStaticPressure) * 0.01));
            this.ParamReplaceDict.Add("*%AvailabilityManagerNightCycle%*", this.NightCycleControl);

            //Not a great way to hardcode these numbers.
            this.ParamReplaceDict.Add("*%HighSpeedCoolingCOP%*", String.Format("{0:0.0000}", Convert.ToDouble(this.CoolingCOP)));
            // The low-speed COP is the high-speed COP scaled by a fixed factor. For example, a COP
            // of 3.0 gives "3.0447".
            this.ParamReplaceDict.Add("*%LowSpeedCoolingCOP%*", String.Format("{0:0.0000}", Convert.ToDouble(this.CoolingCOP) * 1.014888337468982));
            this.ParamReplaceDict.Add("*%ReheatCoilType%*", Enums.HeatingTypeEPObjectCollection[this.HVACReheatType]);
            this.ParamReplaceDict.Add("*%MainHeatingCoil%*", Enums.HeatingTypeEPObjectCollection[this.HVACMainHeatingType]);
            this.ParamReplaceDict.Add("*%GasBurnerEfficiency%*", this.HeatingEfficiency);

            this.ParamReplaceDict.Add("*%BuildingLength%*", String.Format("{0:0.0000}", this.BuildingLength1));
            this.ParamReplaceDict.Add("*%BuildingWidth%*", String.Format("{0:0.0000}", this.BuildingWidth1));

            // The soffit extends 0.6 m beyond each edge, so the origin moves to −0.6 and each
            // dimension grows by 0.6.
            this.ParamReplaceDict.Add("*%BuildingLengthSoffit%*", String.Format("{0:0.0000}", this.BuildingLength1 + 0.6));
            this.ParamReplaceDict.Add("*%BuildingWidthSoffit%*", String.Format("{0:0.0000}", this.BuildingWidth1 + 0.6));
            this.ParamReplaceDict.Add("*%Soffit%*", String.Format("{0:0.0000}", -0.6));

            // The core area is the footprint minus the offset on both sides, doubled. For example,
            // with 50 × 30 and an offset of 4.572: 40.856 × 20.856 × 2 ≈ 1704.2.
            this.ParamReplaceDict.Add("*%CoreInternalMass%*", String.Format("{0:0.0000}", ((this.BuildingLength1 - MiddleOfficeCoreOffset * 2.0) * (this.BuildingWidth1 - MiddleOfficeCoreOffset * 2.0) * 2.0)));
            // The perimeter strip along each length is (2L − offset) × offset. For example, (100 −
            // 4.572) × 4.572 ≈ 436.3.
            this.ParamReplaceDict.Add("*%BuildingLengthInternalMass%*", String.Format("{0:0.0000}", ((2.0 * this.BuildingLength1 - MiddleOfficeCoreOffset) * MiddleOfficeCoreOffset)));
            this.ParamReplaceDict.Add("*%BuildingWidthInternalMass%*", String.Format("{0:0.0000}", ((2.0 * this.BuildingWidth1 - MiddleOfficeCoreOffset) * MiddleOfficeCoreOffset)));

            // The zone multiplier is written rounded to a whole number, while the branch below
            // compares the unrounded value with 1.
            this.ParamReplaceDict.Add("*%ZoneMultiplier%*", String.Format("{0:0}", this.ZoneMultiplier));
            this.ParamReplaceDict.Add("*%Origin%*", "0.0000");

            /*** Varies by number of floors and ZoneMultiplier ***/
            for (int i = 0; i < FloorLevels.Length; i++)
            {
                double UpperHeight = 0.0;
                double LowerHeight = 0.0;

                // Heights for each level index come from FloorLevels in the order bot, mid, top,
                // so reordering that array changes which heights each key gets.
                if (i == 0)
                {
                    // Bottom floor is the same regardless of number of floors.
                    UpperHeight = this.FloorToFloorHeight;
                    LowerHeight = 0.0;
                }
                else if (i == 1)
                {
                    if (this.ZoneMultiplier == 1)
                    {
                        UpperHeight = this.FloorToFloorHeight * 2.0;
                        LowerHeight = this.FloorToFloorHeight;
                    }
                    else
                    {
                        // With a multiplier other than 1, the middle zone sits halfway up the
                        // intermediate floors. For example, with 5 floors at 4 m, the lower height
                        // is 6 m and the upper height is 10 m.
                        UpperHeight = this.FloorToFloorHeight * (1.0 + ((this.NumberOfFloors - 2) * 0.5));
                        LowerHeight = this.FloorToFloorHeight * (this.NumberOfFloors - 2) * 0.5;
                    }
                }
                else if (i == 2)
                {
                    // The top zone is always the last floor. With 1 floor it lies at the same
                    // heights as the bottom zone, with a lower height of 0.
                    UpperHeight = this.FloorToFloorHeight * this.NumberOfFloors;
                    LowerHeight = this.FloorToFloorHeight * (this.NumberOfFloors - 1);
                }
                // The occupied zone ends 1.2192 m below the upper height, and the plenum fills
                // that gap. The NoPlenum keys keep the full height.
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_ZN_UpperHeight%*", String.Format("{0:0.0000}", UpperHeight - 1.2192));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_ZN_LowerHeight%*", String.Format("{0:0.0000}", LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_ZN_NoPlenum_UpperHeight%*", String.Format("{0:0.0000}", UpperHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_ZN_NoPlenum_LowerHeight%*", String.Format("{0:0.0000}", LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_Plenum_UpperHeight%*", String.Format("{0:0.0000}", UpperHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_Plenum_LowerHeight%*", String.Format("{0:0.0000}", UpperHeight - 1.2192));
                // Window sills and heads are offset from the floor's lower height. A window's top
                // sits its face's height offset below the zone top, so the window stays centred.
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_SouthWinUpperHeight%*", String.Format("{0:0.0000}", FloorToFloorHeight - SouthWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_EastWinUpperHeight%*", String.Format("{0:0.0000}", FloorToFloorHeight - EastWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_NorthWinUpperHeight%*", String.Format("{0:0.0000}", FloorToFloorHeight - NorthWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_WestWinUpperHeight%*", String.Format("{0:0.0000}", FloorToFloorHeight - WestWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_SouthWinLowerHeight%*", String.Format("{0:0.0000}", SouthWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_EastWinLowerHeight%*", String.Format("{0:0.0000}", EastWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_NorthWinLowerHeight%*", String.Format("{0:0.0000}", NorthWinHeightOffset + LowerHeight));
                this.ParamReplaceDict.Add("*%" + this.FloorLevels[i] + "_WestWinLowerHeight%*", String.Format("{0:0.0000}", WestWinHeightOffset + LowerHeight));
            }
            /*** End multi-floor variables ***/

            this.ParamReplaceDict.Add("*%DoorHeight%*", String.Format("{0:0.0000}", 2.134)); // 7 feet

            this.ParamReplaceDict.Add("*%SouthDoorWidthLeft%*", String.Format("{0:0.0000}", SouthDoorWidthLeft));
            this.ParamReplaceDict.Add("*%SouthDoorWidthRight%*", String.Format("{0:0.0000}", SouthDoorWidthRight));

            // The flat roof and the low edge of the pitched roof both sit at floors × height. The
            // gable peak is 3.28 m higher, at thirds of the length and half the width.
            this.ParamReplaceDict.Add("*%RoofHeight%*", String.Format("{0:0.0000}", this.FloorToFloorHeight * this.NumberOfFloors));
            this.ParamReplaceDict.Add("*%RoofHeightLow%*", String.Format("{0:0.0000}", this.FloorToFloorHeight * this.NumberOfFloors));
            this.ParamReplaceDict.Add("*%RoofHeightHigh%*", String.Format("{0:0.0000}", this.FloorToFloorHeight * this.NumberOfFloors + 3.28));
            this.ParamReplaceDict.Add("*%RoofxEastGable%*", String.Format("{0:0.0000}", this.BuildingLength1 * 2.0 / 3.0));
            this.ParamReplaceDict.Add("*%RoofxWestGable%*", String.Format("{0:0.0000}", this.BuildingLength1 / 3.0));
            this.ParamReplaceDict.Add("*%RoofyGable%*", String.Format("{0:0.0000}", this.BuildingWidth1 * 0.5));

            // The core keys subtract the offset once, while the internal-mass values above
            // subtract it from each side.
            this.ParamReplaceDict.Add("*%CoreBuildingLength%*", String.Format("{0:0.0000}", this.BuildingLength1 - MiddleOfficeCoreOffset));
            this.ParamReplaceDict.Add("*%CoreBuildingWidth%*", String.Format("{0:0.0000}", this.BuildingWidth1 - MiddleOfficeCoreOffset));
            this.ParamReplaceDict.Add("*%CoreOffset%*", String.Format("{0:0.0000}", MiddleOfficeCoreOffset));

            this.ParamReplaceDict.Add("*%SouthWinWidthLeft%*", String.Format("{0:0.0000}", SouthWin2HorizOffset));
            this.ParamReplaceDict.Add("*%SouthWinWidthRight%*", String.Format("{0:0.0000}", this.BuildingLength1 - SouthWin2HorizOffset));
            this.ParamReplaceDict.Add("*%EastWinWidthLeft%*", String.Format("{0:0.0000}", EastWin2HorizOffset));
            this.ParamReplaceDict.Add("*%EastWinWidthRight%*", String.Format("{0:0.0000}", this.BuildingWidth1 - EastWin2HorizOffset));
            // On the north and west faces the left value is the larger coordinate, the mirror of
            // south and east. This pairs with the reversed left/right order in the loops below.
            this.ParamReplaceDict.Add("*%NorthWinWidthLeft%*", String.Format("{0:0.0000}", this.BuildingLength1 - NorthWin2HorizOffset));
            this.ParamReplaceDict.Add("*%NorthWinWidthRight%*", String.Format("{0:0.0000}", NorthWin2HorizOffset));
            this.ParamReplaceDict.Add("*%WestWinWidthLeft%*", String.Format("{0:0.0000}", this.BuildingWidth1 - WestWin2HorizOffset));
            this.ParamReplaceDict.Add("*%WestWinWidthRight%*", String.Format("{0:0.0000}", WestWin2HorizOffset));

            // Six south windows, each one sixth of the big-window width. Windows 4 to 6 shift by
            // 1.83 m so that they land past the door. North windows use the same spacing without
            // the door shift.
            for (int i = 1; i < 7; i++)
            {
                if (i < 4)
                {
                    this.ParamReplaceDict.Add("*%SouthWin" + i + "WidthLeft%*", String.Format("{0:0.0000}", SouthWin5HorizOffset * i));
                    this.ParamReplaceDict.Add("*%SouthWin" + i + "WidthRight%*", String.Format("{0:0.0000}", SouthWin5HorizOffset * i + SouthBigWinWidth / 6.0));
                }
                else
                {
                    this.ParamReplaceDict.Add("*%SouthWin" + i + "WidthLeft%*", String.Format("{0:0.0000}", SouthWin5HorizOffset * i + 1.83));
                    this.ParamReplaceDict.Add("*%SouthWin" + i + "WidthRight%*", String.Format("{0:0.0000}", SouthWin5HorizOffset * i + 1.83 + SouthBigWinWidth / 6.0));
                }
                this.ParamReplaceDict.Add("*%NorthWin" + i + "WidthLeft%*", String.Format("{0:0.0000}", NorthWin5HorizOffset * i + NorthBigWinWidth / 6.0));
                this.ParamReplaceDict.Add("*%NorthWin" + i + "WidthRight%*", String.Format("{0:0.0000}", NorthWin5HorizOffset * i));
            }

            // Four windows on each of the east and west faces, each one quarter of the big-window
            // width, spaced by the quarter offset.
            for (int i = 1; i < 5; i++)
            {
                this.ParamReplaceDict.Add("*%EastWin" + i + "WidthLeft%*", String.Format("{0:0.0000}", EastWin5HorizOffset * i));
                this.ParamReplaceDict.Add("*%EastWin" + i + "WidthRight%*", String.Format("{0:0.0000}", EastWin5HorizOffset * i + EastBigWinWidth * 0.25));
                this.ParamReplaceDict.Add("*%WestWin" + i + "WidthLeft%*", String.Format("{0:0.0000}", WestWin5HorizOffset * i + WestBigWinWidth * 0.25));
                this.ParamReplaceDict.Add("*%WestWin" + i + "WidthRight%*", String.Format("{0:0.0000}", WestWin5HorizOffset * i));
            }
        }
    }
}
