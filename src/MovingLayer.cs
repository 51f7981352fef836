//far parallax layer: scrolls texture widths like the background, at the speed Player sets
public class MovingLayer : ScrollingLayer
{
}
