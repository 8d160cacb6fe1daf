namespace GalbeRo.WindowsForms.Markers
{
  /// <summary>
  /// defines custom types of the markers
  /// </summary>
  public enum GalbeRoMarkerCustomType
  {
    /// <summary>
    /// none is 0, so it is the default value of an unassigned field of this type.
    /// </summary>
    none,

    intersection,
    bike_site,
    blind_road,
    bus_station,
    channelized_intersection,
    electronic_police,
    isolation_facilities,
    lane_mark,
    mandatory_sign,
    parking_space,
    prohibition_sign,
    six_meter_intersection,
    solar_energy_facilities,
    taxi_station,
    warning_sign,

    /// <summary>
    /// values are implicit and sequential, so custom_1_1 is 16; inserting or reordering members
    /// shifts every later value.
    /// </summary>
    custom_1_1,
    custom_1_2,
    custom_1_3,
    custom_1_4,
    custom_1_5,
    custom_1_6,
    custom_1_7,
    custom_1_8,
    custom_1_9,
    custom_1_10,
    custom_1_11,
    custom_1_12,
    custom_1_13,
    custom_1_14,
    custom_1_15,
    custom_1_16,
    custom_1_17,
    custom_1_18,
    custom_1_19,
    custom_1_20,
    custom_1_21,
    custom_1_22,
    custom_1_23,
    custom_1_24,
    custom_1_25,
    custom_1_26,
    custom_1_27,

    /// <summary>
    /// custom_2_1 is 43, right after custom_1_27 at 42.
    /// </summary>
    custom_2_1,
    custom_2_2,
    custom_2_3,
    custom_2_4,
    custom_2_5,
    custom_2_6,
    custom_2_7,
    custom_2_8,
    custom_2_9,
    custom_2_10,

    /// <summary>
    /// icon alignments of GalbeRoMarkerCustom, after the icon types so their values stay as
    /// they are: Standart draws the built-in picture its tooltip names, centred on the point
    /// </summary>
    Standart,

    /// <summary>
    /// the picture hangs below the point, which is at its top centre
    /// </summary>
    CentreBottom,

    /// <summary>
    /// the picture stands above the point, which is at its bottom centre
    /// </summary>
    CentreTop,

    /// <summary>
    /// the picture is centred on the point
    /// </summary>
    CentreCenter,
  }
}
