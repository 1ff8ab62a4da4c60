using System;
using System.Windows.Forms;

namespace com.rennebex.kybernetes.view {
    public partial class ClockForm : Form {
        /// <summary>
        /// Half of the 178-pixel dial drawn inside the 180x180 picture box.
        /// </summary>
        private const int CENTER = 89;
        private System.Drawing.Pen secondLine;
        private System.Drawing.Pen minuteLine;
        private System.Drawing.Pen hourLine;
        private System.Drawing.Pen oval;
        private System.Drawing.Pen scale;
        private System.Drawing.Bitmap canvas;
        private int remainSec;

        public ClockForm()
        {
            InitializeComponent();
            // With no count given, the timer runs 1500 seconds (25 minutes).
            this.remainSec = 1500;
        }

        public ClockForm(int sec)
            : this() {
            this.remainSec = sec;
        }

        public ClockForm(int sec , string title)
            : this(sec) {
                this.Text = title;
        }

        public ClockForm(string title)
            :this(){
            this.Text = title;
        }

        private void clockForm_Load(object sender, EventArgs e) {
            // An Owner must be set, because the form centres itself on it and calls it for alerts.
            this.Location = new System.Drawing.Point(Owner.Location.X + (Owner.Width - this.Width) / 2, Owner.Location.Y + (Owner.Height - this.Height) / 2);
            this.canvas = new System.Drawing.Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
            this.oval = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            this.secondLine = new System.Drawing.Pen(System.Drawing.Color.Gray, 2);
            this.minuteLine = new System.Drawing.Pen(System.Drawing.Color.Black, 4);
            this.hourLine = new System.Drawing.Pen(System.Drawing.Color.Black, 6);
            this.scale = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
            // The first tick comes one second after Start, so the count is lowered here. The first
            // draw of 1500 therefore shows 00:24:59.
            this.remainSec--;
            this.kyTimer.Interval = 1000;
            this.kyTimer.Start();
        }

        private void kyTimer_Tick(object sender, EventArgs e) {
            this.pictureBox1.Image = this.drawClock(this.canvas, this.remainSec);
            this.label1.Text = getDigital(remainSec);
            this.remainSec--;
            // remainSec reaches -1 right after the tick that drew 0, so everything is red from the
            // next draw on.
            if (remainSec == -1) {
                this.secondLine.Color = System.Drawing.Color.Red;
                this.minuteLine.Color = System.Drawing.Color.Red;
                this.hourLine.Color = System.Drawing.Color.Red;
                this.oval.Color = System.Drawing.Color.Red;
                this.label1.ForeColor = System.Drawing.Color.Red;
            }
            if(remainSec < 0){
                // C# % keeps the sign of the dividend, so this matches -1, -61, -121 and so on.
                // That gives one alert per minute of overrun.
                if (remainSec % 60 == -1) {
                    ((BaseForm)this.Owner).showAlert();
                }
            }
            // The check comes after the alert, so the tick at -601 still alerts. That makes 11
            // alerts before the timer stops.
            if (remainSec<-600) {
                this.kyTimer.Stop();
            }
        }

        /// <summary>
        /// Math.Abs turns overrun into elapsed time, so -75 shows 00:01:15. The red colour marks
        /// the overrun.
        /// </summary>
        private string getDigital(int remainSec) {
            int sec = Math.Abs(remainSec % 60);
            int min = Math.Abs((remainSec / 60) % 60);
            int hour = Math.Abs((remainSec / 3600) % 3600 );
            return (hour.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00"));
        }

        private System.Drawing.Bitmap drawClock(System.Drawing.Bitmap _canvas, int remainSec) {
            int sec = Math.Abs(remainSec%60);
            int min = Math.Abs((remainSec / 60) %60);
            // At 6 degrees per step, one step per 720 seconds moves the hour hand 30 degrees per
            // hour; 1500 gives 2 steps, or 12 degrees.
            int hour = remainSec / 720 % 720; 
            System.Drawing.Graphics grA = System.Drawing.Graphics.FromImage(_canvas);
            grA.Clear(System.Drawing.Color.Transparent);

            // Twelve 30-degree pie outlines form the hour scale. The inset fill below covers their
            // inner parts, leaving only short ticks at the rim.
            for(int i = 0 ; i < 360 ; i+=30){
                grA.DrawPie(scale, 0, 0, 178, 178, i, 30);
            }

            System.Drawing.SolidBrush back = new System.Drawing.SolidBrush(DefaultBackColor);
            grA.DrawEllipse(oval, 0, 0, 178, 178);
            grA.FillEllipse(back, 10, 10, 158, 158);
            back.Dispose();
            FloatedPosition clockCenter = new FloatedPosition(CENTER, CENTER);
            FloatedPosition secPos = this.getPosInOval(CENTER, CENTER, 6 * sec, CENTER - 10);
            FloatedPosition minPos = this.getPosInOval(CENTER, CENTER, 6 * min, CENTER - 30);
            FloatedPosition hourPos = this.getPosInOval(CENTER, CENTER, 6 * hour, CENTER - 50);
            grA.DrawLine(secondLine, clockCenter.xPosition, clockCenter.yPosition, secPos.xPosition, secPos.yPosition);
            grA.DrawLine(minuteLine, clockCenter.xPosition, clockCenter.yPosition, minPos.xPosition, minPos.yPosition);
            grA.DrawLine(hourLine, clockCenter.xPosition, clockCenter.yPosition, hourPos.xPosition, hourPos.yPosition);
            grA.Dispose();
            return _canvas;
        }

        /// <summary>
        /// Zero degrees points to 12 o'clock and angles grow clockwise. Screen y grows downward,
        /// hence the negated cosine. For example, 90 degrees at length 79 gives (168, 89).
        /// </summary>
        private FloatedPosition getPosInOval( int centerX , int centerY, int degree, int length) {
            double x = centerX + Math.Sin(degree * Math.PI / 180 ) * length;
            double y = centerY + Math.Cos(degree * Math.PI / 180 ) * (-1) * length;
            return new FloatedPosition(x, y);
        }

        private void button1_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
