/*
 * On-screen keyboard window for entering a cloth number. The text box's DataContext is set to a
 * ClothNumber whose clothNum is given a preset value. Each button press is dispatched by its
 * caption to clear, close, backspace, submit, or insert the caption text at the caret. Submit
 * checks that the length is 3 to 21 characters and that the text ends in three digits, then passes
 * it to Controller.ChangeSnNo and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MIVARA.Spin.ViewModle.Models;
using MIVARA.Spin.Commands;
using MIVARA.Spin.Common;
using System.Text.RegularExpressions;

namespace MIVARA.Spin.View.Views
{
    public partial class VirtualKeyboard : Window
    {
        private ClothNumber _cloth = new ClothNumber();

        public ClothNumber cloth
        {
            get { return _cloth; }
            set { _cloth = value; }
        }

        public VirtualKeyboard()
        {
            InitializeComponent();
            // The DataContext is set before the preset number is assigned, so the box shows the
            // ClothNumber object that setClothNumber later changes.
            txtClothNo.DataContext = cloth;
            setClothNumber("927A-19-1234-3-12-AAA");
        }

        public void setClothNumber(string number)
        {
            cloth.clothNum = number;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = sender as Button;

                // Captions are compared exactly: 清空 (clear) empties the box, 退出 (exit) closes the
                // window, 退格 (backspace) deletes before the caret, and 确认 (confirm) submits. Any
                // other caption is inserted as typed text.
                if (btn.Content.ToString().Equals("清空"))
                    txtClothNo.Clear();
                else if (btn.Content.ToString().Equals("退出"))
                    this.Close();
                else if (btn.Content.ToString().Equals("退格"))
                    Backspace();
                else if (btn.Content.ToString().Equals("确认"))
                    Submit();
                else
                    NumIn(btn.Content.ToString());
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("Button_Click:{0}", ex.Message));
            }
        }

        private void NumIn(string content)
        {
            try
            {
                string str = txtClothNo.Text;
                // Inserts at the caret, so a key pressed mid-text splices into the text rather
                // than appending to it.
                int index = txtClothNo.SelectionStart;
                str = str.Insert(index, content);
                txtClothNo.Text = str;
                // Moves the caret one place right, which suits one-character captions. Example:
                // "ABCD" with the caret at 3 and key "7" gives "ABC7D" with the caret at 4.
                txtClothNo.SelectionStart = index + 1;
                txtClothNo.Focus();
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("NumIn:{0}", ex.Message));
            }
        }

        private void Submit()
        {
            try
            {
                // Length is checked before the pattern. Example: "12" is rejected here, while
                // "AB123" passes both checks.
                if (txtClothNo.Text.Length < 3 || txtClothNo.Text.Length > 21)
                {
                    MessageBox.Show("布匹编号输入不合法必须为3-21位之间", "温馨提示", MessageBoxButton.OK);
                    return;
                }

                // The pattern is anchored only at the end, so any prefix is accepted as long as
                // the last three characters are digits. Example: "X-123" passes and "123-X" fails.
                if (!Regex.IsMatch(txtClothNo.Text, "[0-9]{3}$"))
                {
                    MessageBox.Show("布匹编号后三位必须为数字", "温馨提示", MessageBoxButton.OK);
                    return;
                }

                // The window closes only after a valid number has been passed on; a rejected input
                // leaves it open for correction.
                Controller.GetInstance().ChangeSnNo(txtClothNo.Text);
                Close();
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("Submit:{0}", ex.Message));
            }
        }

        private void Backspace()
        {
            try
            {
                string str = txtClothNo.Text;
                int index = txtClothNo.SelectionStart;
                // Removes the character left of the caret, and does nothing at position 0.
                // Example: "ABCD" with the caret at 2 becomes "ACD" with the caret at 1.
                if (index > 0)
                {
                    txtClothNo.Text = str.Substring(0, index - 1) + str.Substring(index);
                    txtClothNo.SelectionStart = index - 1;
                }
                else
                    txtClothNo.SelectionStart = 0;
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog(string.Format("Backspace:{0}", ex.Message));
            }
        }
    }
}
