/*
 * Holds the last chosen keyboard backlight level for the whole process.
 */
using GardeVo.Model;
namespace GardeVo
{
    public class GlobalVariable
    {
        public static KbdBackLightModel.EnumKbdBackLightStatus historyState;
    }
}
