/*
 * Pairs a UserControOne with a UserControl4 and a ground flag. SquareBoxUtils keeps these pairings
 * in its shared list. ground is 1 on the pairing whose UserControl4 was last clicked and 0 on the
 * others. findSelectedControOne returns the UserControOne of the first pairing flagged 1.
 */
using MIVARA.Spin.View.SquareBox;

namespace MIVARA.Spin.View.Utils
{
    /// <summary>
    /// 用于控制UserControOne,UserControl4唯一性
    /// </summary>
    public class ControlUserOne
    {
        private UserControOne _userControOne;
        private UserControl4 _userControl4;
        private int _ground;
        public ControlUserOne() { }
        public ControlUserOne(UserControOne userControOne, UserControl4 userControl4, int ground)
        {
            _userControOne = userControOne;
            _userControl4 = userControl4;
            _ground = ground;
        }
        public UserControOne userControOne
        {
            get { return _userControOne; }
            set { _userControOne = value; }
        }
        public UserControl4 userControl4
        {
            get { return _userControl4; }
            set { _userControl4 = value; }
        }
        public int ground
        {
            get { return _ground; }
            set { _ground = value; }
        }
    }
}
