using System;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Plays a training video. A caller may set youTubeVideo to a specific video first; otherwise
    /// the general training video is shown. The choice is used once and then cleared.
    /// </summary>
    public partial class frmViewYoutube : Form
    {
        public class SpecificYouTubeVideo
        {
            public string VideoID { get; set; }
            public string VideoTitle { get; set; }
            public bool IsSpecificVideo { get; set; }
        }

        public static SpecificYouTubeVideo youTubeVideo;

        private static readonly SpecificYouTubeVideo trainingVideo = new SpecificYouTubeVideo() { VideoID = "fzbpzkMspCc", VideoTitle = "ELNEBEX Training Videos" };

        public frmViewYoutube()
        {
            InitializeComponent();
            var video = youTubeVideo != null && youTubeVideo.IsSpecificVideo ? youTubeVideo : trainingVideo;
            youTubeVideo = null;
            this.Text = video.VideoTitle;
            this.lblVideoTitle.Text = video.VideoTitle;
            this.webBrowserVideo.Navigate("https://www.youtube.com/embed/" + video.VideoID);
        }
    }
}
