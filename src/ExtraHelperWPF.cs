using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ExtraLibrary.OS;

namespace ExtraWPF
{
	public class DependencyPropertyInfo
	{
		public string PropertyName { get; set; }
		public Type DataType { get; set; }
		public Type OwnerDataType { get; set; }
		public PropertyChangedCallback PropertyChangedHandler { get; set; }

		public DependencyPropertyInfo()
		{
		}

		public DependencyPropertyInfo(string propertyName, Type dataType, Type ownerDataType, PropertyChangedCallback propertyChangedHandler)
		{
			this.PropertyName = propertyName;
			this.DataType = dataType;
			this.OwnerDataType = ownerDataType;
			this.PropertyChangedHandler = propertyChangedHandler;

		}
	}
	
	public	class ExtraHelperWPF
	{
		public static DependencyProperty RegisterDependencyProperty(DependencyPropertyInfo info)
		{
			FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata();
			metadata.PropertyChangedCallback = info.PropertyChangedHandler;

			// WPF dependency property 생성
			return DependencyProperty.Register(info.PropertyName, info.DataType, info.OwnerDataType, metadata);
		}

		// 윈도우 프로그램 화면 렌되링 이미지를 PNG 파일로 기록하기
		public static void SaveControlImageToPngFile(Visual baseElement, int imageWidth, int imageHeight, string pathToOutputFile)
		{
			double imageDpiX = ExtraLibrary.OS.OS.SystemDpiX;
			double imageDpiY = ExtraLibrary.OS.OS.SystemDpiY;

			// 실제 기록할 이미지 버퍼 준비
			RenderTargetBitmap rtb = new RenderTargetBitmap(imageWidth, imageHeight, imageDpiX, imageDpiY, PixelFormats.Default);

			// The element is drawn through a VisualBrush so it lands at the origin of the bitmap
			// regardless of its offset in its parent.
			DrawingVisual visual = new DrawingVisual();
			using (DrawingContext dc = visual.RenderOpen())
			{
				VisualBrush brush = new VisualBrush(baseElement);
				// The brush stretches the element to fill the whole target rectangle, so the
				// element is scaled to imageWidth by imageHeight whatever its own size.
				// 사각형은 1/96 Inch 단위이므로 비트맵 DPI 기준 픽셀 크기로 환산
				dc.DrawRectangle(brush, null, new Rect(new Point(0, 0), new Size(imageWidth * 96.0 / imageDpiX, imageHeight * 96.0 / imageDpiY)));
			}

			rtb.Render(visual);

			// 준비된 버퍼를 파일로 출력
			{
				BitmapEncoder encoder = new PngBitmapEncoder();
				encoder.Frames.Add(BitmapFrame.Create(rtb));

				// FileMode.Create overwrites any existing file at this path.
				using (FileStream stream = new FileStream(pathToOutputFile, FileMode.Create, FileAccess.Write))
				{
					encoder.Save(stream);
					
					stream.Flush();
					stream.Close();
				}
			}
		}

		public static System.Windows.Size GetImageSourceSizeInPixels(ImageSource imageSource)
		{
			// The scale comes from the system DPI, not from the image's own DpiX/DpiY.
			double imageDpiX = ExtraLibrary.OS.OS.SystemDpiX;
			double imageDpiY = ExtraLibrary.OS.OS.SystemDpiY;

			// WPF ImageSource는 1/96 Inch 단위로 Size가 취급되기 때문에 픽셀 단위로 변환해야 함.
			int widthPixels = Convert.ToInt32((imageSource.Width / 96.0) * imageDpiX);
			int heightPixels = Convert.ToInt32((imageSource.Height / 96.0) * imageDpiY);

			return new Size(widthPixels, heightPixels);
		}
	}
}
