// Stand-in for the game's script host (see Host.cs): the enums, with just the members the script and
// the menu stand-in use. Model and weapon values are the game's hash of their names (GET_HASH_KEY).
namespace GTA
{
    public enum Control { Context, FrontendAccept, FrontendCancel, FrontendUp, FrontendDown, FrontendLeft, FrontendRight }

    public enum Relationship { Companion, Neutral, Hate }

    public enum MarkerType { VerticalCylinder, UpsideDownCone }

    public enum BlipSprite { Standard, Weed }

    public enum CameraShake { Drunk }

    public enum VehicleSeat { Driver, Passenger }
}

namespace GTA.Native
{
    public enum PedHash : uint
    {
        Cop01SMY = 0x5E3DA4A4,           // s_m_y_cop_01
        FamCA01GMY = 0xE83B93B7,         // g_m_y_famca_01
        FamDNF01GMY = 0xDB729238,        // g_m_y_famdnf_01
        FamFor01GMY = 0x84302B09,        // g_m_y_famfor_01
        BallaEast01GMY = 0xF42EE883,     // g_m_y_ballaeast_01
        BallaOrig01GMY = 0x231AF63F,     // g_m_y_ballaorig_01
        BallaSout01GMY = 0x23B88069,     // g_m_y_ballasout_01
        MexGoon01GMY = 0x26EF3426,       // g_m_y_mexgoon_01
        MexGoon02GMY = 0x31A3498E,       // g_m_y_mexgoon_02
        MexGoon03GMY = 0x964D12DC,       // g_m_y_mexgoon_03
    }

    public enum VehicleHash : uint
    {
        Emperor = 0xD7278283,            // emperor
    }

    public enum WeaponHash : uint
    {
        Unarmed = 0xA2719263,            // weapon_unarmed
        Pistol = 0x1B06D571,             // weapon_pistol
        MicroSMG = 0x13532244,           // weapon_microsmg
        AssaultRifle = 0xBFEFFF6D,       // weapon_assaultrifle
    }

    // The natives the script calls; the stand-in tells them apart by name, so no values are needed.
    public enum Hash : ulong
    {
        GET_HASH_KEY, PLAYER_PED_ID, SET_PLAYER_MODEL, GET_PLAYER_GROUP, SET_CLOCK_TIME, HIDE_HUD_AND_RADAR_THIS_FRAME,
        SET_PED_DEFAULT_COMPONENT_VARIATION, SET_PED_COMPONENT_VARIATION, SET_PED_PROP_INDEX, CLEAR_PED_PROP, CLEAR_ALL_PED_PROPS,
        REQUEST_ANIM_DICT, TASK_PLAY_ANIM, TASK_START_SCENARIO_IN_PLACE, IS_PED_USING_ANY_SCENARIO,
        SET_CURRENT_PED_WEAPON, SET_WEAPON_ANIMATION_OVERRIDE, SET_PED_COMBAT_ATTRIBUTES, IS_PED_IN_COMBAT,
        SET_PED_AS_GROUP_MEMBER, REMOVE_PED_FROM_GROUP, GET_ENTITY_PLAYER_IS_FREE_AIMING_AT,
        SET_AUDIO_FLAG, PLAY_PED_AMBIENT_SPEECH_NATIVE, IS_ANY_SPEECH_PLAYING,
        BEGIN_TEXT_COMMAND_SET_BLIP_NAME, ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, END_TEXT_COMMAND_SET_BLIP_NAME,
        _SET_TEXT_COMPONENT_FORMAT, _ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, _DISPLAY_HELP_TEXT_FROM_STRING_LABEL,
    }
}
