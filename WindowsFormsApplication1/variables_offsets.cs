/*
 * Names integer positions for three sets of device values: one enum for the saved settings, one
 * for live readings and one for integer state. None of the members has an explicit value except
 * the first of each enum, so every value comes from the member's position. Inserting, removing or
 * reordering a member moves every value after it, and any stored or exchanged data keyed by these
 * values would then be read at the wrong place. Each enum ends with a member whose value equals
 * the count of members before it.
 */
namespace WindowsFormsApplication1
{
        #region Float Variable Offsets

        /// <summary>
        /// Values run from 0 to 142 in declaration order. Any number at the end of a member's name
        /// is not its value: f_s_transducer_type_101 is 1, and f_s_no_of_starts_940 is 15.
        /// </summary>
        public enum f_offset
        {
            /// <summary>
            /// The explicit zero fixes the start of the sequence, so each later member's value is
            /// its distance from this line.
            /// </summary>
            f_s_no_of_variables_00 = 0,
            f_s_transducer_type_101,
            f_s_serial_number_928,
            f_s_hart_poll_address,
            f_s_customer_id_90,
            f_s_Serial_no_92,
            f_s_four_20_output_zero_cal_838,
            f_s_our_20_output_span_cal_839,
            f_s_measurement_units_104,
            f_s_material_type_102,
            f_s_empty_distance_105,
            f_s_span_106,
            f_s_near_blanking_107,
            f_s_far_blanking_108,
            f_S_transducer_offset_851,
            f_s_no_of_starts_940,
            f_s_last_power_off_date_941,
            f_s_last_power_off_time_942,
            f_s_last_runtime_mins_943,
            f_s_total_runtime_hours_944,
            f_s_measurement_mode_100,
            f_s_enable_password_921,
            f_s_password_922,
            f_s_ma_output_fixed_05,
            f_s_Send_hart_level_start_06,
            f_s_boot_loader_version_07,
            f_s_default_datum_20,
            f_s_set_datum_distance_21,
            f_s_ping_width_28,
            f_s_noise_floor_clamp_on_35,
            f_s_display_resolution_42,
            f_s_break_point_43,
            f_s_Slope_44,
            f_s_average_max_count_45,
            f_s_gate_max_count_47,
            f_s_scale_first_49,
            f_s_datem_speed_66,
            f_s_echo_algorithm_67,
            f_s_datum_on_71,
            f_s_debug_mode_85,
            f_s_ping_interval_86,
            f_s_startup_current_87,
            f_s_default_parameters_88,
            f_s_hard_ware_version_93,
            /// <summary>
            /// The twelve x and Y pairs alternate, so x1 is 44, Y1 is 45 and Y12 is 67. An x value
            /// is always even and the Y that follows it is odd, and keeping that pattern depends on
            /// not inserting anything inside the block.
            /// </summary>
            f_s_loss_limit_x1,
            f_s_loss_limit_Y1,
            f_s_loss_limit_x2,
            f_s_loss_limit_Y2,
            f_s_loss_limit_x3,
            f_s_loss_limit_Y3,
            f_s_loss_limit_x4,
            f_s_loss_limit_Y4,
            f_s_loss_limit_x5,
            f_s_loss_limit_Y5,
            f_s_loss_limit_x6,
            f_s_loss_limit_Y6,
            f_s_loss_limit_x7,
            f_s_loss_limit_Y7,
            f_s_loss_limit_x8,
            f_s_loss_limit_Y8,
            f_s_loss_limit_x9,
            f_s_loss_limit_Y9,
            f_s_loss_limit_x10,
            f_s_loss_limit_Y10,
            f_s_loss_limit_x11,
            f_s_loss_limit_Y11,
            f_s_loss_limit_x12,
            f_s_loss_limit_Y12,
            /// <summary>
            /// The minimum and maximum temperature members each come in a group of value, date and
            /// time, taking values 68 to 73, with f_s_current_temp_586 at 74.
            /// </summary>
            f_s_Minimum_temp_580,
            f_s_Minimum_temp_date_581,
            f_s_Minimum_temp_time_582,
            f_s_Maximum_temp_583,
            f_s_Maximum_temp_date_584,
            f_s_Maximum_temp_time_585,
            f_s_current_temp_586,
            f_s_Volume_units_605,
            f_s_vessel_shape_600,
            f_s_Vessel_dimenion_601,
            f_s_Vessel_dimenion_602,
            f_s_Vessel_dimenion_603,
            f_s_correction_factor_606,
            /// <summary>
            /// The 32 members from here to f_s_Break_point_641 hold the contiguous values 81 to
            /// 112. A loop over them can run from the first member's value up to the last without
            /// gaps, but only while the block stays unbroken.
            /// </summary>
            f_s_Break_point_610,
            f_s_Break_point_611,
            f_s_Break_point_612,
            f_s_Break_point_613,
            f_s_Break_point_614,
            f_s_Break_point_615,
            f_s_Break_point_616,
            f_s_Break_point_617,
            f_s_Break_point_618,
            f_s_Break_point_619,
            f_s_Break_point_620,
            f_s_Break_point_621,
            f_s_Break_point_622,
            f_s_Break_point_623,
            f_s_Break_point_624,
            f_s_Break_point_625,
            f_s_Break_point_626,
            f_s_Break_point_627,
            f_s_Break_point_628,
            f_s_Break_point_629,
            f_s_Break_point_630,
            f_s_Break_point_631,
            f_s_Break_point_632,
            f_s_Break_point_633,
            f_s_Break_point_634,
            f_s_Break_point_635,
            f_s_Break_point_636,
            f_s_Break_point_637,
            f_s_Break_point_638,
            f_s_Break_point_639,
            f_s_Break_point_640,
            f_s_Break_point_641,
            /// <summary>
            /// This member follows the break point block directly and has the value 113.
            /// </summary>
            f_s_Number_breakpoints_set_697,
            f_s_calculated_volume_604,
            f_s_max_volume_607,
            f_s_vapour_compensation_645,
            f_s_reset_break_pomits_696,
            f_s_failsafe_mode_808,
            f_s_failsafe_timeout_809,
            f_s_four_20_output_low_point_834,
            f_s_four_20_output_high_point_835,
            f_s_spare_841,
            f_S_temperature_source_852,
            f_s_fixed_temperature_854,
            f_s_velocity_860,
            f_s_fill_damping_870,
            f_s_empty_damping_871,
            f_s_gate_width_881,
            f_s_Peak_percenetage_884,
            f_s_height_above_loss_limit_905,
            f_s_side_clearance_906,
            f_s_software_revision_926,
            f_s_hardware_revision_927,
            f_s_date_931,
            f_s_time_932,
            f_s_save_echo_datem_trace_on_loe_950,
            f_s_default_unit_930,
            f_s_date_time_format_933,
            f_s_alarm_low_point_951,
            f_s_alarm_high_point_952,
            f_s_alarm_mode_953,
            /// <summary>
            /// Being last, f_s_checksum has the value 142, which is also the number of setting
            /// members before it. Any setting added after it would no longer be counted by this
            /// value.
            /// </summary>
            f_s_checksum
        }
        #endregion

        #region Runtime Variables
        /// <summary>
        /// Holds 23 members valued 0 to 22 in declaration order. For example f_r_9_30V_supply is 15
        /// and f_r_4_20_sense is 21.
        /// </summary>
        public enum f_runtime_variables_array
        {
            /// <summary>
            /// Starting at zero, each reading's value is its position in the list.
            /// </summary>
            f_r_distance = 0,
            f_r_level,
            f_r_space,
            f_r_volume,
            f_r_datem_distance,
            f_r_level_distance_vol_reading,
            f_r_scaling,
            f_r_compensated_range,
            f_r_last_current_demand,
            f_r_current_demand,
            f_r_current_set_4_20,
            f_r_fixed_4_20_ma,
            f_r_factory_cal_p838_offset,
            f_r_factory_cal_p839_offset,
            f_r_up_time_minutes,
            f_r_9_30V_supply,
            f_r_6v3_supply,
            f_r_ping_supply,
            f_r_MSP_temp,
            f_r_min_temp,
            f_r_max_temp,
            f_r_4_20_sense,
            /// <summary>
            /// Its value, 22, equals the number of readings declared before it, so it can act as a
            /// count or array length. It stays correct only while new readings are added above it.
            /// </summary>
            f_r_max_number
        }
        #endregion


        #region Integer Variable Offsets
        /// <summary>
        /// The members take the implicit values 0 to 30 shown in the inline comments.
        /// i_last_variable is 30, which is the number of integer members declared before it, so it
        /// needs to stay last.
        /// </summary>
        public enum i_offset
        {
            /* 0 */ i_transducer_type,
			/* 1 */ i_ping_interval,
			/* 2 */ i_loop_current_changed,
			/* 3 */ i_measurement_mode,
			/* 4 */ i_four_twenty_loe_mode,
			/* 5 */ i_start_count,
			/* 6 */ i_stop_count,
			/* 7 */ i_peak_count,
			/* 8 */ i_gate_width_count,
			/* 9 */ i_gate_start_count,
			/* 10 */ i_gate_stop_count,
			/* 11 */ i_fill_count,
			/* 12 */ i_empty_count,
			/* 13 */ i_echo_algorithm,
            /* 14 */ i_material_type,
			/* 15 */ i_current_gate_count,
            /* 16 */ i_last_gate_position,
            /* 17 */ i_echo_strength,
			/* 18 */ i_gate_count_max,
            /* 19 */ i_measurement_av_count,
            /* 20 */ i_loe_flag,
			/* 21 */ i_loe_timeout,
			/* 22 */ i_fail_safe_mode,
			/* 23 */ i_error_code,
            /* 24 */ i_current_signaling_enabled,
            /* 25 */ i_echo_loss,
            /* 26 */ i_noise_floor_low_point,
            /* 27 */ i_side_clearance_count,
            /* 28 */ i_noise_floor_offset,
            /* 29 */ i_ping_interval_count,
            /* 30 */ i_last_variable
        }
        #endregion
}
